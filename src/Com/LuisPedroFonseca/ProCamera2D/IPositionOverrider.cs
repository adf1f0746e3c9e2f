/*
 * Contract for an ordered step that replaces the camera position outright.
 */
namespace Com.LuisPedroFonseca.ProCamera2D {
public interface IPositionOverrider {
	int POOrder { get; set; }

	UnityEngine.Vector3 OverridePosition(float deltaTime, UnityEngine.Vector3 originalPosition);
}

}
