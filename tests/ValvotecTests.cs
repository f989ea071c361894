/*
 * Tests of the VALVOTEC dialogs through the demo scene. Controls are looked up in GUI.drawn, which
 * is cleared each frame and holds rectangles in screen pixels, and are touched at their centres.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using VALVOTEC;
using Xunit;

public class ValvotecTests
{
	static VALVOTECGui Open()
	{
		Play.Begin();
		// Begin empties the prefs and ends on the menu before the demo scene is loaded.
		Play.Run("load VALVOTEC", "wait 0.6");
		return Play.Find<VALVOTECGui>("VALVOTEC");
	}

	static void Touch(GUI.Control c, string then = "wait 0.6")
	{
		// Invariant culture keeps a dot as the decimal separator in the command whatever the
		// locale.
		Play.Run(string.Format(CultureInfo.InvariantCulture, "touch {0} {1}", c.rect.x + c.rect.width / 2, c.rect.y + c.rect.height / 2));
		Play.Run(then);
	}

	static GUI.Control Control(string text)
	{
		// Takes the last matching control drawn in the latest frame.
		return GUI.drawn.Last(c => c.text == text);
	}

	[Fact]
	public void MessageBoxThenPopUpThenANotificationThatCountsDown()
	{
		VALVOTECGui gui = Open();
		Touch(Control("Ok"));
		Touch(GUI.drawn.Where(c => c.kind == "Button").ElementAt(2));
		// The demo builds this text from the button, ": " and the item's userData, so it is the OK
		// answer with the heart item.
		Assert.Equal("OK: heart", GUI.drawn[3].text);
		Assert.Equal("5", GUI.drawn.Last().text);
		Play.Run("wait 1");
		Assert.Equal("4", GUI.drawn.Last().text);
		Play.Run("wait 4");
		Assert.False(gui.enabled);
	}

	[Fact]
	public void MessageBoxAnswersTheButtonTouchedOnceAndFadesOut()
	{
		VALVOTECGui gui = Open();
		Assert.Same(gui, VALVOTECGui.Create(Play.Find<ValvotecDemo>("VALVOTEC")));
		var answers = new List<VALVOTECGui.MessageBoxButton>();
		gui.MessageBox(VALVOTECGui.MessageBoxType.YES_LATER_NEVER, "Rate", "Rate it?", answers.Add);
		Play.Run("wait 0.6");
		PropertyInfo background = typeof(VALVOTECGui).GetProperty("BackgroundTexture", BindingFlags.NonPublic | BindingFlags.Static);
		// BackgroundTexture is a non-public static property read by reflection, and the same
		// object on both reads shows it is not rebuilt each time.
		Assert.Same(background.GetValue(null), background.GetValue(null));
		GUI.Control later = Control("Later");
		Touch(later, "wait 0.2");
		// A second touch on Later, 0.2 s after the first, must not add another answer.
		Touch(later);
		Assert.Equal(new[] { VALVOTECGui.MessageBoxButton.LATER }, answers);
		Assert.False(gui.enabled);
	}

	[Fact]
	public void PopUpClosesWithNoCallOnATouchElsewhere()
	{
		VALVOTECGui gui = Open();
		bool called = false;
		var items = new VALVOTECGui.PopUpItems { new VALVOTECGui.PopUpItem { texture = VALVOTECTools.Creator.BlackTexture2D } };
		gui.PopUp(items, new Vector2(0.5f, 0.5f), item => called = true);
		Play.Run("wait 0.6", "touch 20 20", "wait 0.6");
		Assert.False(called);
		Assert.False(gui.enabled);
	}

	[Fact]
	public void NotificationBarClosesAfterItsTimeAndAPopUpOnItsButton()
	{
		VALVOTECGui gui = Open();
		gui.Notification("Hello", 1, VALVOTECGui.NotificationType.BOTTOM);
		Play.Run("look");
		// Y counts from the bottom of the screen, so a bottom bar sits at about 0.
		Assert.InRange(Control("Hello").rect.y, -2, 2);
		Play.Run("wait 1.6");
		Assert.False(gui.enabled);
		gui.Notification("Bye", 0, VALVOTECGui.NotificationType.POPUP);
		Play.Run("wait 0.6");
		Touch(Control("Close"));
		Assert.False(gui.enabled);
	}

	[Fact]
	public void ToolsCopyTheSpritesPixelsAndFindTexturesByPathOrSpriteName()
	{
		Open();
		Texture2D heart = VALVOTECTools.Loader.Texture("GUI/icons", "heart");
		// The demo's heart sprite is the red right half of a 64 by 32 texture. All-red pixels show
		// that the copy takes only the sprite's own rectangle.
		Assert.Equal(new[] { new Color(1, 0, 0, 1) }, heart.GetPixels(0, 0, 32, 32).Distinct());
		Assert.Equal("star", VALVOTECTools.Loader.Texture("GUI", "star").name);
		// There is no GUI/moon asset, so the result is null.
		Assert.Null(VALVOTECTools.Loader.Texture("GUI", "moon"));
		Assert.Same(VALVOTECTools.Creator.BlackTexture2D, VALVOTECTools.Creator.BlackTexture2D);
		Assert.Equal(new Color(0, 0, 0, 1), VALVOTECTools.Creator.BlackTexture2D.GetPixels(0, 0, 1, 1)[0]);
	}
}
