/*
 * Draws one overlay at a time through Unity's immediate-mode GUI: a modal message box, an image
 * pop-up list or a timed notification. Each public show method stores a drawing closure in
 * OnRender and sets Enabled, which fades the whole overlay in. Pressing a button or timing out
 * sets Enabled to false, which fades it out and only then disables the component. Layout uses a
 * virtual space 360 units wide whose height follows the screen's aspect ratio, and guiMatrix maps
 * it onto pixels. A later call replaces any overlay still showing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace VALVOTEC
{
	public class VALVOTECGui : MonoBehaviour
	{
		public delegate void LogDelegate(string log);
		public LogDelegate  OnLog;
		
		public GUISkin               skin       = null;
		private delegate void        RenderDelegate();
		private RenderDelegate       OnRender   = null;
		
		private float               screenWidth;
		private float               screenHeight;
		private Vector3             rescaleVector;
		private Matrix4x4           guiMatrix       = new Matrix4x4();
		
		private static readonly GUIStyle styleInvisible  = new GUIStyle();
		
		private bool 				fadeIn          = false;
		private bool 				fadeOut         = false;
		public  float   			timeFade        = 0.5f;
		private float   			timeLife        = 0.0f;
		private Color 				colorFade       = new Color(1,1,1,1);
		
		#region Basic
		
		protected void Log(string log)
		{
			// Prefixes the concrete type's name; nothing is logged unless a handler is attached to
			// OnLog.
			if (OnLog != null) OnLog(GetType().Name + ": " + log);
		}
		
		private static Texture2D background = null;
		/// <summary>
		/// Created once on first use and shared by all instances: a 1x1 grey texture at half alpha,
		/// stretched to dim the screen behind an overlay.
		/// </summary>
		private static Texture2D BackgroundTexture
		{
			get
			{
				if (background != null) return background;
				background  = new Texture2D(1, 1);
				background.SetPixel(0, 0, new Color(.5f, .5f, .5f, .5f));
				background.Apply();
				return background;
			}
		}
		
		/// <summary>
		/// Reuses a VALVOTECGui already on the caller's GameObject, adding one only when none
		/// exists.
		/// </summary>
		public static VALVOTECGui Create(MonoBehaviour monoBehaviour)
		{
			VALVOTECGui _valvotecGui = monoBehaviour.gameObject.GetComponent<VALVOTECGui>();
			if (_valvotecGui == null) _valvotecGui = monoBehaviour.gameObject.AddComponent<VALVOTECGui>();
			
			return _valvotecGui;
		}
		
		void Awake()
		{
			screenWidth = 360;
			// With screenWidth fixed at 360, a 1080x1920 screen gives screenHeight 640 and a
			// rescaleVector of (3, 3, 1), so virtual coordinates are multiplied by 3 to reach
			// pixels.
			screenHeight = screenWidth * Screen.height/Screen.width;
			rescaleVector = new Vector3(Screen.width/screenWidth, Screen.height/screenHeight , 1.0f);
			guiMatrix = Matrix4x4.TRS(
				new Vector3(rescaleVector.x, rescaleVector.y, 0),
				Quaternion.identity,
				rescaleVector
				);
			// Starts a fade-out from full alpha, so the component switches itself off once alpha
			// drops below zero.
			Enabled = false;
		}
		
		void OnGUI() 
		{
			GUI.skin = skin;
			GUI.matrix = guiMatrix;
			// Buttons of a closing overlay do not react while it is still being drawn during the
			// fade-out.
			GUI.enabled = !fadeOut;
			
			if(fadeIn) 
			{
				colorFade.a += Time.deltaTime / timeFade;
				if (colorFade.a > 1.0f) 
				{
					fadeIn       = false;
					colorFade.a  = 1.0f;
				}
			}
			else if(fadeOut) 
			{
				colorFade.a -= Time.deltaTime / timeFade;
				if (colorFade.a < 0.0f) 
				{
					fadeOut      = false;
					colorFade.a  = 0.0f;
					// Only the end of the fade-out disables the component; OnRender keeps its
					// closure, so the overlay is drawn until then.
					this.enabled = false;
				}
			}
			
			GUI.color = colorFade;
			
			if (OnRender != null) OnRender();
		}
		
		public bool Enabled
		{
			get 
			{
				return this.enabled;
			}
			
			set 
			{
				// Turning on restarts fading in from the current alpha, even mid fade-out; turning
				// off only starts the fade, and the getter stays true until it ends.
				if (value) 
				{
					fadeIn       = true;
					fadeOut      = false;
					this.enabled = true;
				}
				else
				{
					fadeIn       = false;
					fadeOut      = true;
				}
			}
		}
		
		#endregion Basic
		
		#region Message Box
		
		private class PendingCall
		{
			private enum Type
			{
				NOTIFICATION,
				MESSAGE_BOX
			}
			
			private Action   Function;
		}
		

		public enum MessageBoxType
		{
			OK_CANCEL,
			YES_LATER_NEVER
		}
		
		public enum MessageBoxButton
		{
			OK,
			CANCEL,
			YES,
			LATER,
			NEVER
		}

		private Queue<PendingCall> pendingCalls;
		
		public void MessageBox(MessageBoxType type, string title, string message, Action<MessageBoxButton> callback)
		{
			OnRender = delegate() 
			{
				Vector2 msgBoxSize    = new Vector2(screenWidth/2.0f, screenHeight/2.0f);
				int     border        = 10;
				
				GUI.DrawTexture(new Rect(0, 0, screenWidth, screenHeight), BackgroundTexture);
				// An invisible full-screen button catches clicks on the dimmed backdrop and does
				// nothing with them, unlike PopUp, where such a click closes the overlay.
				if (GUI.Button(new Rect(0, 0, screenWidth, screenHeight), string.Empty, styleInvisible)) {}
				GUI.ModalWindow(0, new Rect((screenWidth-msgBoxSize.x)/2, (screenHeight-msgBoxSize.y)/2, msgBoxSize.x, msgBoxSize.y), delegate(int id)
				                {
					GUI.color = colorFade;
					GUI.Label(new Rect(border, msgBoxSize.y/3.0f, msgBoxSize.x-2*border, msgBoxSize.y/3.0f), message);
					
					if (type == MessageBoxType.OK_CANCEL)
					{
						// The bottom quarter of the window is split evenly between the buttons,
						// halves here and thirds for YES_LATER_NEVER. Enabled is cleared before
						// the callback, so a callback that opens another overlay leaves it
						// enabled.
						if(GUI.Button(new Rect(0, 3.0f*msgBoxSize.y/4.0f, msgBoxSize.x/2.0f, msgBoxSize.y/4.0f), "Ok"))
						{
							Enabled = false;
							callback(MessageBoxButton.OK);
						}
						if (GUI.Button(new Rect(msgBoxSize.x/2.0f, 3.0f*msgBoxSize.y/4.0f, msgBoxSize.x/2.0f, msgBoxSize.y/4.0f), "Cancel"))
						{
							Enabled = false;
							callback(MessageBoxButton.CANCEL);
						}
					}
					else if (type == MessageBoxType.YES_LATER_NEVER) 
					{
						if(GUI.Button(new Rect(0, 3.0f*msgBoxSize.y/4.0f, msgBoxSize.x/3.0f, msgBoxSize.y/4.0f), "Yes"))
						{
							Enabled = false;
							callback(MessageBoxButton.YES);
						}
						if(GUI.Button(new Rect(msgBoxSize.x/3.0f, 3.0f*msgBoxSize.y/4.0f, msgBoxSize.x/3.0f, msgBoxSize.y/4.0f), "Later"))
						{
							Enabled = false;
							callback(MessageBoxButton.LATER);
						}
						if(GUI.Button(new Rect(2.0f*msgBoxSize.x/3.0f, 3.0f*msgBoxSize.y/4.0f, msgBoxSize.x/3.0f, msgBoxSize.y/4.0f), "Never"))
						{
							Enabled = false;
							callback(MessageBoxButton.NEVER);
						}
					}
				}, title);
			};
			Enabled = true;
		}
		
		#endregion Message Box
		
		#region Popup
		
		public class PopUpItem
		{
			public Texture2D texture;
			public object userData;
		}
		
		public class PopUpItems : List<PopUpItem>{}
		
		public void PopUp(PopUpItems items, Vector2 posNormalized, Action<PopUpItem> callback, float size = 0.1f)
		{
			OnRender = delegate() 
			{
				// Each item is a tenth of the virtual screen on each side, stacked in a column
				// centered on posNormalized and then pushed back inside the screen. On a 360x640
				// space, three items make a 36x192 column; posNormalized (1, 0.5) first gives x
				// 342, whose right edge 378 overflows, so x becomes 324.
				Vector2 imgSize = new Vector2(screenWidth/10.0f, screenHeight/10.0f);
				int     num     = items.Count;
				
				GUI.DrawTexture(new Rect(0, 0, screenWidth, screenHeight), BackgroundTexture);
				// Here a click on the backdrop closes the pop-up without calling the callback.
				if (GUI.Button(new Rect(0, 0, screenWidth, screenHeight), string.Empty, styleInvisible)) Enabled = false;
				Rect posRect = new Rect(screenWidth*posNormalized.x-imgSize.x/2.0f, 
				                        screenHeight*posNormalized.y-imgSize.y/2.0f,
				                        imgSize.x,
				                        num*imgSize.y);
				
				if (posRect.xMin < 0.0f) posRect.x = 0.0f;
				if (posRect.xMax > screenWidth) posRect.x = screenWidth-posRect.width;
				if (posRect.yMin < 0.0f) posRect.y = 0.0f;
				if (posRect.yMax > screenHeight) posRect.y = screenHeight-posRect.height;
				
				GUI.BeginGroup(posRect);
				float yPos = 0.0f;
				foreach (var item in items)
				{
					GUI.DrawTexture(new Rect(0.0f, yPos, imgSize.x, imgSize.y), item.texture, ScaleMode.StretchToFill);
					if(GUI.Button(new Rect(0.0f, yPos, imgSize.x, imgSize.y), string.Empty, styleInvisible))
					{
						Enabled = false;
						callback(item);
					}
					yPos += imgSize.y;
				}
				GUI.EndGroup();
			};
			
			Enabled = true;
		}
		
		#endregion Popup
		
		#region Notifications
		
		public enum NotificationType
		{
			TOP,
			BOTTOM,
			POPUP
		}
		
		public void Notification(string message, int time = 0, NotificationType type = NotificationType.TOP)
		{
			// Reset so each notification counts its own lifetime; the closure adds deltaTime on
			// every call and closes once timeLife passes time, while time 0 keeps it open until
			// its button is pressed.
			timeLife = 0.0f;
			
			OnRender = delegate() 
			{
				timeLife += Time.deltaTime;
				if (time > 0 && timeLife > time)  Enabled = false;
				
				if (type == NotificationType.POPUP)
				{
					Vector2 msgBoxSize    = new Vector2(screenWidth/2.0f, screenHeight/2.0f);
					GUI.DrawTexture(new Rect(0, 0, screenWidth, screenHeight), BackgroundTexture);
                    if (GUI.Button(new Rect(0, 0, screenWidth, screenHeight), string.Empty, styleInvisible)) { }
					GUI.ModalWindow(0, new Rect((screenWidth-msgBoxSize.x)/2, (screenHeight-msgBoxSize.y)/2, msgBoxSize.x, msgBoxSize.y), delegate(int id)
					                {
						GUI.color = colorFade;
						GUI.Label(new Rect(0, 1.0f*msgBoxSize.y/4.0f, msgBoxSize.x, 2*msgBoxSize.y/4.0f), message);
						// Shows the whole seconds left, rounded up: with time 3 and timeLife 1.2,
						// Ceiling(1.8) shows 2.
						if (GUI.Button(new Rect(0, 3.0f*msgBoxSize.y/4.0f, msgBoxSize.x, msgBoxSize.y/4.0f), 
						               time>0 ? Math.Ceiling((double)time-(double)timeLife).ToString() : "Close"))
						{
							Enabled = false;
						}
					}, string.Empty);
				}
				else
				{
					float height = 0.1f*screenHeight;
					// TOP and BOTTOM draw a strip a tenth of the screen high at that edge, with
					// the message filling it except for a square close button on the right.
					GUI.BeginGroup(new Rect(0, ((type == NotificationType.TOP) ? 0.0f : screenHeight-height), screenWidth, height));
					GUI.Box(new Rect(0, 0, screenWidth-height, height), message);
					if (GUI.Button(new Rect(screenWidth-height, 0, height, height), (time>0 ? Math.Ceiling((double)time-(double)timeLife).ToString() : "X"))) Enabled = false;
					GUI.EndGroup();
				}
			};
			
			Enabled = true;
		}
		
		#endregion Notification
	}
}
