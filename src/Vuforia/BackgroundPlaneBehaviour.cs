/*
 * Adds no members; it is a concrete subclass of BackgroundPlaneAbstractBehaviour.
 */
using UnityEngine;

namespace Vuforia
{
	public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
	{

	}
}
