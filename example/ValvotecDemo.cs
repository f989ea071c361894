// The VALVOTEC scene: the GUI library's dialogs one after another, as a caller uses them. A message box; on
// the answer, a pop-up of textures that VALVOTECTools gives; on the pick, a notification that counts down.
using UnityEngine;
using VALVOTEC;

public class ValvotecDemo : MonoBehaviour
{
	public static void Scene()
	{
		new GameObject("Main Camera").AddComponent<Camera>();
		Resources.assets["GUI/star"] = new Texture2D(32, 32) { name = "star" };
		var icons = new Texture2D(64, 32) { name = "icons" };
		for (int x = 32; x < 64; x++)
			for (int y = 0; y < 32; y++) icons.SetPixel(x, y, new Color(1, 0, 0, 1));
		Sprite heart = Sprite.Create(icons, new Rect(32, 0, 32, 32));
		heart.name = "heart";
		Resources.assets["GUI/icons/heart"] = heart;
		new GameObject("VALVOTEC").AddComponent<ValvotecDemo>();
	}

	void Start()
	{
		VALVOTECGui gui = VALVOTECGui.Create(this);
		gui.MessageBox(VALVOTECGui.MessageBoxType.OK_CANCEL, "VALVOTEC", "Pick a picture?", button => {
			var items = new VALVOTECGui.PopUpItems();
			items.Add(new VALVOTECGui.PopUpItem { texture = VALVOTECTools.Loader.Texture("GUI", "star"), userData = "star" });
			items.Add(new VALVOTECGui.PopUpItem { texture = VALVOTECTools.Loader.Texture("GUI/icons", "heart"), userData = "heart" });
			items.Add(new VALVOTECGui.PopUpItem { texture = VALVOTECTools.Creator.BlackTexture2D, userData = "black" });
			gui.PopUp(items, new Vector2(0.5f, 0.5f), item => gui.Notification(button + ": " + item.userData, 5, VALVOTECGui.NotificationType.POPUP));
		});
	}
}
