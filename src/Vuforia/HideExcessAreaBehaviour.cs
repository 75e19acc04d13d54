/*
 * Adds no members; it is a concrete subclass of HideExcessAreaAbstractBehaviour.
 */
using UnityEngine;

namespace Vuforia
{
	public class HideExcessAreaBehaviour : HideExcessAreaAbstractBehaviour
	{
		
	}
}
