/*
 * Contract for an ordered step that adjusts a camera size delta.
 */
namespace Com.LuisPedroFonseca.ProCamera2D {
public interface ISizeDeltaChanger {
	int SDCOrder { get; set; }

	float AdjustSize(float deltaTime, float originalDelta);
}

}
