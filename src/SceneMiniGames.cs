using UnityEngine;

/// <summary>
/// The mini-game scene as the editor saved it: the board, the Home and Restart buttons, and the
/// completion and loading dialogs, all wired to ControllerMiniGame.
/// </summary>
public class SceneMiniGames
{
	public static void Build()
	{
		GameObject root = SceneParts.Make("MiniGames", null, 1024f, 600f, 0f);
		SceneParts.Sprite("Background", root.transform, 0f, 0f, 10f, "minigame_background");
		SceneParts.Sprite("Board", root.transform, 0f, 0f, 5f, "minigame_board").gameObject.AddComponent<FifteenGame>();

		ControllerMiniGame controller = SceneParts.Make("ControllerMiniGame", root.transform, 0f, 0f, 0f).AddComponent<ControllerMiniGame>();
		GameObject target = controller.gameObject;
		SceneParts.Button("ButtonHome", root.transform, -900f, 500f, 0f, target, "OnClickHome");
		SceneParts.Button("ButtonRestart", root.transform, 900f, 500f, 0f, target, "OnClickRestart");

		// The completion dialog: the result over its shadow, then OK back home or Restart.
		controller.dialogComplete = SceneParts.CommonDialog("DialogComplete", root.transform, -200f);
		Transform window = controller.dialogComplete.window.transform;
		controller.solvedTextShadow = SceneParts.Text("SolvedTextShadow", window, 4f, 96f, -1f, "Solved!");
		controller.solvedTextShadow.color = Color.black;
		controller.solvedText = SceneParts.Text("SolvedText", window, 0f, 100f, -2f, "Solved!");
		SceneParts.Button("ButtonCompleteOk", window, -150f, -150f, -1f, target, "OnCompleteOk");
		SceneParts.Button("ButtonCompleteRestart", window, 150f, -150f, -1f, target, "OnCompleteRestart");

		// The loading dialog covers the scene while it is left or restarted.
		controller.dialogLoading = SceneParts.CommonDialog("DialogLoading", root.transform, -300f);
		SceneParts.Text("LoadingText", controller.dialogLoading.window.transform, 0f, 0f, -1f, "Loading...");
	}
}
