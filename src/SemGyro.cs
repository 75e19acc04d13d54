/*
 * A UI page whose back button, when tapped, pulses up by 20% and back with iTween, then half a
 * second later brings in the panel named Lixo through guiManager.
 */
using UnityEngine;

public class SemGyro : UIPage
{

    public UIPanelManager guiManager;
    public UIButton btnVoltar;
    Vector3 oldScaleVoltar = new Vector3(0, 0, 0);

    void Start()
    {
        addEvents();
    }

    void addEvents()
    {
        btnVoltar.AddInputDelegate(onBtnVoltar);

    }

    void onBtnVoltar(ref POINTER_INFO prt)
    {
        if (prt.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The resting scale is captured on the first tap. A tap while the scale differs from
            // it, during a pulse, is ignored, so the delayed call is not queued twice.
            if (oldScaleVoltar.x == 0)
            {
                oldScaleVoltar = prt.targetObj.gameObject.transform.localScale;
            }
            if (prt.targetObj.gameObject.transform.localScale.x == oldScaleVoltar.x)
            {

                iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "x", oldScaleVoltar.x * 1.2f, "y", oldScaleVoltar.y * 1.2f, "easetype", "easeOutElastic"));
                iTween.ScaleTo(prt.targetObj.gameObject, iTween.Hash("time", 0.5f, "delay", 0.1f, "x", oldScaleVoltar.x, "y", oldScaleVoltar.y, "easetype", "easeOutElastic"));

                Invoke("onBtnVoltarDelay", 0.5f);

            }
        }
    }

    void onBtnVoltarDelay()
    {
        guiManager.BringIn("Lixo");
    }

    public override void OnEnter()
    {
        
    }
}
