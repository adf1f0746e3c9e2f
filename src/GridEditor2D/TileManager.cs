/*
 * Unity component holding two public boolean flags, serialized but hidden from the Inspector.
 */
using UnityEngine;

namespace GridEditor2D
{
	public class TileManager:MonoBehaviour
	{
		[HideInInspector]
		public bool addCollider;
		
		[HideInInspector]
		public bool dirty;

	}
}
