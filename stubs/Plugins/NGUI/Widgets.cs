// Stand-in for NGUI: UIWidget, UILabel, UISprite, UITexture, UIFont and UIInput.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public Transform cachedTransform
	{
		get { return transform; }
	}

	public Vector2 pivotOffset
	{
		get { return new Vector2(-0.5f, 0.5f); }
	}

	public virtual Vector2 relativeSize
	{
		get { return new Vector2(1f, 1f); }
	}

	public virtual void MakePixelPerfect()
	{
		Transform t = cachedTransform;
		Vector3 scale = t.localScale;
		scale.x = Mathf.RoundToInt(scale.x);
		scale.y = Mathf.RoundToInt(scale.y);
		t.localScale = scale;
		Vector3 pos = t.localPosition;
		pos.x = Mathf.RoundToInt(pos.x);
		pos.y = Mathf.RoundToInt(pos.y);
		t.localPosition = pos;
	}
}

public class UILabel : UIWidget
{
	string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}

	public override Vector2 relativeSize
	{
		get
		{
			string[] lines = mText.Split('\n');
			int longest = 0;
			foreach (string line in lines)
			{
				longest = Mathf.Max(longest, line.Length);
			}
			return new Vector2(longest * 0.5f, lines.Length);
		}
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIFont : MonoBehaviour
{
	public UIFont replacement;
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	string mText = "";
	string mDefault = "";

	public string text
	{
		get { return mText; }
		set
		{
			mText = value ?? "";
			Show();
		}
	}

	public string defaultText
	{
		get { return mDefault; }
		set
		{
			mDefault = value ?? "";
			Show();
		}
	}

	void Show()
	{
		if (label != null)
		{
			label.text = mText.Length > 0 ? mText : mDefault;
		}
	}
}
