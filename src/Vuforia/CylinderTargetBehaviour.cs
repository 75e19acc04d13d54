/*
 * Adds no members; it is a concrete subclass of CylinderTargetAbstractBehaviour.
 */
using UnityEngine;

namespace Vuforia
{
	public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
	{

	}
}
