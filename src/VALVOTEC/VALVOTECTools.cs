/*
 * Static helpers for textures. Loader.Texture first tries a Texture2D resource at path/name;
 * failing that, it searches the sprites under path for one with that name and copies it into a
 * standalone texture through Converter, returning null when neither is found. Creator lazily
 * builds and caches one opaque 1x1 black texture.
 */
using UnityEngine;

namespace VALVOTEC
{
	public class VALVOTECTools
	{
		public class Converter
		{
			public static Texture2D SpriteToTexture2D (Sprite s)
			{
				var tex = new Texture2D((int)s.rect.width, (int)s.rect.height);
				// Reads only the sprite's region of its source texture, and GetPixels requires
				// that texture to be readable.
				var pixels = s.texture.GetPixels((int)s.textureRect.x, (int)s.textureRect.y, 
				                                 (int)s.textureRect.width, (int)s.textureRect.height);
				tex.SetPixels(pixels);
				tex.Apply();
				
				return tex;
			}
		}
		
		public class Creator
		{
			private static Texture2D _blackTexture2D = null;
			public static Texture2D BlackTexture2D
			{
				get
				{
					if (_blackTexture2D == null)
					{
						_blackTexture2D = new Texture2D(1, 1);
						_blackTexture2D.SetPixel(0, 0, new Color(0, 0, 0, 1));
						_blackTexture2D.Apply();
					}
					
					return _blackTexture2D;
				}
			}
		}
		
		public class Loader
		{
			public static Texture2D Texture(string path, string name)
			{
				Texture2D texture = Resources.Load<Texture2D>(path + "/" + name);
				if (texture != null) return texture;
				
				Sprite[] sprites = Resources.LoadAll<Sprite>(path);
				foreach (Sprite s in sprites) if (s.name == name) return VALVOTECTools.Converter.SpriteToTexture2D(s);
				
				return null;
			}
		}
	}
}
