// Stand-in for the Vuforia sample script VideoTextureBehaviour (renders the camera video background): own code written from the game's calls.
using UnityEngine;

/// <summary>Shows the camera picture on its renderer; the game only switches that renderer on and off.</summary>
public class VideoTextureBehaviour : MonoBehaviour
{
}
