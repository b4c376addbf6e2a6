using UnityEngine;

/// <summary>
/// The loading scene as the editor saved it: the proverb, the progress bar, the default layer
/// and the debug layer with the Start buttons that pick mode and variant, all wired to
/// ControllerLoading. The persistent managers come from SceneMenu and are kept across the load.
/// </summary>
public class SceneLoading
{
	public static void Build()
	{
		GameObject root = SceneParts.Make("Loading", null, 1024f, 600f, 0f);
		SceneParts.Sprite("Background", root.transform, 0f, 0f, 10f, "loading_background");

		ControllerLoading controller = root.AddComponent<ControllerLoading>();
		controller.text = SceneParts.Text("Proverb", root.transform, 0f, 420f, 0f, " ");

		// The bar grows from nothing to Max units wide as the textures load.
		GameObject bar = SceneParts.Make("Progress", root.transform, -500f, -420f, 0f);
		SceneParts.Sprite("ProgressFrame", bar.transform, 500f, 0f, 1f, "progress_frame");
		tk2dSlicedSprite fill = SceneParts.Make("ProgressBar", bar.transform, 0f, 0f, 0f).AddComponent<tk2dSlicedSprite>();
		fill.dimensions = new Vector2(0f, 60f);
		controller.progressor = bar.AddComponent<Progressor>();
		controller.progressor.progressor2 = fill;
		controller.progressor.Max = 1000;

		controller.defaultLayer = SceneParts.Make("DefaultLayer", root.transform, 0f, 0f, 0f);
		SceneParts.Sprite("LoadingTitle", controller.defaultLayer.transform, 0f, -200f, 0f, "loading_title");
		SceneParts.Sprite("Hourglass", controller.defaultLayer.transform, 0f, -50f, 0f, "hourglass").gameObject.AddComponent<RotateAndRotate>();

		// Debug select: one button a mode (rows 1, 2, 3, 5) and variant (columns 1 to 3).
		controller.debugLayer = SceneParts.Make("DebugLayer", root.transform, 0f, 0f, 0f);
		controller.textTarget = SceneParts.Text("TextTarget", controller.debugLayer.transform, 0f, 290f, 0f, " ");
		int[] modes = { 1, 2, 3, 5 };
		for (int row = 0; row < modes.Length; row++) {
			for (int variant = 1; variant <= 3; variant++) {
				string name = "Start" + modes[row] + variant;
				tk2dButton button = SceneParts.Button(name, controller.debugLayer.transform, (variant - 2) * 250f, 160f - row * 130f, 0f, root, name);
				SceneParts.Text("Label", button.transform, 0f, 0f, -1f, modes[row] + "-" + variant);
			}
		}
	}
}
