/*
 * Shows a user's profile picture on a UITexture, falling back to the texture it started with. When
 * only the picture's URL is known, it requests the image and applies it once the user's
 * profileImageLoaded event fires.
 */
using Social;
using System;
using UnityEngine;

public class PlayerPortrait : MonoBehaviour
{
	private GameUser gameUser;
	
	private Texture defaultImage;
	
	private UITexture uiTexture;
	
	private void Awake()
	{
		this.uiTexture = base.GetComponent<UITexture>();
		this.defaultImage = this.uiTexture.mainTexture;
	}
	
	public void SetGameUser(GameUser gameUser)
	{
		this.gameUser = gameUser;
		if (gameUser.profileImage != null)
		{
			this.SetPortraitTexture(gameUser.profileImage);
		}
		else
		{
			this.SetPortraitTexture(null);
			if (gameUser.profileImageUrl != null)
			{
				// Removing the handler before adding it keeps repeated calls for the same user
				// from stacking handlers.
				gameUser.profileImageLoaded -= new Action<GameUser>(this.OnProfileImageLoaded);
				gameUser.profileImageLoaded += new Action<GameUser>(this.OnProfileImageLoaded);
				gameUser.LoadProfileImage();
			}
		}
	}
	
	private void SetPortraitTexture(Texture2D texture)
	{
		// Textures of 1 pixel or less in either dimension count as missing and show the default
		// image.
		if (texture != null && texture.width > 1 && texture.height > 1)
		{
			this.uiTexture.mainTexture = texture;
			float aspectRatio = (float)texture.width / texture.height;
			Vector3 localScale = base.gameObject.transform.localScale;
			// Width is scaled to the image's aspect ratio: a 200 by 100 image gives 2, so x
			// becomes twice y.
			localScale.x = localScale.y * aspectRatio;
			base.gameObject.transform.localScale = localScale;
		}
		else
		{
			this.uiTexture.mainTexture = this.defaultImage;
		}
	}
	
	private void OnProfileImageLoaded(GameUser gameUser)
	{
		// The handler removes itself, so each load request applies its image once.
		gameUser.profileImageLoaded -= new Action<GameUser>(this.OnProfileImageLoaded);
		this.SetPortraitTexture(gameUser.profileImage);
	}
	
	private void OnDestroy()
	{
		if (this.gameUser != null)
		{
			this.gameUser.profileImageLoaded -= new Action<GameUser>(this.OnProfileImageLoaded);
		}
	}
}
