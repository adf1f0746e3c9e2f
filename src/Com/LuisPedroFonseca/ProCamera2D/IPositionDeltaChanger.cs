/*
 * Contract for an ordered step that adjusts a camera position delta.
 */
namespace Com.LuisPedroFonseca.ProCamera2D {
public interface IPositionDeltaChanger {
	int PDCOrder { get; set; }

	UnityEngine.Vector3 AdjustDelta(float deltaTime, UnityEngine.Vector3 originalDelta);
}

}
