/*
 * Adds no members; it is a concrete subclass of ImageTargetAbstractBehaviour.
 */
using UnityEngine;

namespace Vuforia
{
	public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
	{

	}
}
