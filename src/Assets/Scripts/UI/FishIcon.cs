/*
 * Keeps the icon just left of the coin count as the number grows, in edit mode as well as at
 * runtime.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FishIcon : MonoBehaviour {

    public UILabel coinsLabel;

    private UISprite iconSprite;
    private float maxCharWidth;
    private Transform thisTransform;

    public void Awake()
    {
        thisTransform = transform;
        iconSprite = GetComponent<UISprite>();
    
        coinsLabel.text = "0";
        // The width of one character, measured while the label reads 0.
        maxCharWidth = coinsLabel.relativeSize.x;
    }

	// Update is called once per frame
	void Update ()
    {
        if(coinsLabel != null)
        {
            Vector3 position = thisTransform.position;
            // Example: 3 digits with a character width of 0.6 and a label scale of 20 place the
            // icon (3*0.6+0.5)*20 = 46 units left of the label. The next line moves it further
            // left by the sprite's own extent.
            position.x = coinsLabel.cachedTransform.position.x - (coinsLabel.text.Length * maxCharWidth + 0.5f) * coinsLabel.cachedTransform.lossyScale.x;
            position.x -= (iconSprite.pivotOffset.x + iconSprite.relativeSize.x) * iconSprite.cachedTransform.lossyScale.x;
            thisTransform.position = position;
        }
	}
}
