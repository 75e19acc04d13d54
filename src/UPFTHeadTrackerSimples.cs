using UnityEngine;

[System.Serializable]
public class UPFTHeadTrackerSimples : MonoBehaviour 
{
    /// <summary>
    /// The device starts facing along x. correctRotationY turns that onto Unity's forward z.
    /// </summary>
    private static readonly Vector3 INIT_FORWARD_VECTOR = Vector3.right;
    private static readonly Quaternion CORRECT_ROTATION_X = Quaternion.Euler(90f,0,0);
    private static readonly Vector3 EXPECT_INIT_FORWARD_VECTOR = Vector3.forward;

    private Quaternion correctRotationY;
    
    void Awake()
    {
    }
    private void Start()
    {
        Input.gyro.enabled = true;
        // 기기의 Input.gyro.attitude 방향 X에 초기에 바라보는
        // 방향은 (1,0,0)인데, 이를 Unity 좌표계상 회전을 고려
        // 해주면 (-1,0,0)이고 이의 회전을 없애주기 위해 
        // correctRotationY에 1/(-1,0,0) 정보를 담아둔다.
        correctRotationY = Quaternion.FromToRotation(
            INIT_FORWARD_VECTOR, EXPECT_INIT_FORWARD_VECTOR);
    }

    private void Update()
    {
        //{GyroX, GyroY, GyroZ, W}
        // GyroZ가 세계 -Y축에 매핑되고 유니티에는 -y축의 외적이 x축에 매핑
        // GyroY가 세계 Z축에 매핑되고 유니티에는 Z축의 외적이 Y축에 매핑
        // 따라서 변수명 tmp를 귀찮지만 다음과 같이 변경필요 --> {-x, -z, -y, w}
        Quaternion gyroQuat = Input.gyro.attitude;
        // Swapping y and z and negating all three axes turns the gyro's right-handed attitude into
        // Unity's left-handed frame.
        Quaternion tmp = new Quaternion(-gyroQuat.x, -gyroQuat.z, -gyroQuat.y, gyroQuat.w);


        // Order matters: the yaw correction on the left acts in world space, and the 90° x tilt on
        // the right acts in local space.
        transform.localRotation = correctRotationY * tmp * CORRECT_ROTATION_X;
    }

    /// <summary>
    /// 해당 스크립트의 gameObject가 바라보고 있는 방향을
    /// 주위의 x축, z축 평면과 평행하게 재설정해주며 이는 바닥을 기준으로
    /// 기기가 일정 각도 이상 기울어지거나 앞으로 나아가면
    /// 방향이 틀어지는 것을 해결해준다.
    /// </summary>
    public void ResetOrientation()
    {
        // correctRotationY가 현재 회전방향을 그대로 유지하면서
        Vector3 forward = transform.forward;
        // Dropping y keeps only the heading. Looking straight up or down makes this vector zero.
        Vector3 projOnXZPlane_forward = new Vector3(forward.x, 0, forward.z).normalized;
        // Multiplying on the left keeps the earlier correction and adds the new yaw on top.
        correctRotationY = Quaternion.FromToRotation(
            projOnXZPlane_forward, EXPECT_INIT_FORWARD_VECTOR) * correctRotationY;
    }
}
