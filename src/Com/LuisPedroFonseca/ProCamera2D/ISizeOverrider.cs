/*
 * Contract for an ordered step that replaces the camera size outright.
 */
namespace Com.LuisPedroFonseca.ProCamera2D {
public interface ISizeOverrider {
	int SOOrder { get; set; }

	float OverrideSize(float deltaTime, float originalSize);
}

}
