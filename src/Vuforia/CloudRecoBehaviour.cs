/*
 * Adds no members; it is a concrete subclass of CloudRecoAbstractBehaviour.
 */
using UnityEngine;

namespace Vuforia
{
	public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
	{

	}
}
