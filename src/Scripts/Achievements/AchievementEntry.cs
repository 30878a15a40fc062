/*
 * Fills one achievement row with its name, points, description, progress and icon. Each LateUpdate
 * hides or shows the row's child widgets depending on whether its collider overlaps the clipped
 * area of the enclosing UIPanel. Refresh runs once in Start, and the panel, its transform and the
 * collider are cached there for LateUpdate.
 */
using UnityEngine;
using Achievements;

public class AchievementEntry : MonoBehaviour 
{
	public Achievement achievement;
	public UILabel nameLabel;
	public UILabel pointsLabel;
	public UILabel descriptionLabel;
	public UILabel completePercentageLabel;
	public UISprite iconSprite;
	public LoadingBar progressBar;

	private UIPanel uiPanel;
	private Transform uiPanelTransform;
	private Collider cachedCollider;

	void Start()
	{
		Refresh();

		uiPanel = Utils.GameObjectUtils.FindComponentInSelfAndParent<UIPanel>(gameObject);
		uiPanelTransform = uiPanel.transform;
		cachedCollider = collider;
	}

	void Refresh()
	{
		if(achievement != null)
		{
			Achievements.Descriptions.AchievementDescription achievementDescription = achievement.description;

			nameLabel.text = Utils.LocalizationUtils.Get(achievementDescription.name);

			// The replacement must be set before Get so the points text contains this
			// achievement's points.
			Utils.LocalizationUtils.SetReplacementText("points", achievementDescription.points.ToString());
			pointsLabel.text = Utils.LocalizationUtils.Get("Achievement Points");

			if(completePercentageLabel != null)
			{
                // percentCompleted is on a 0-100 scale: 37.6 shows 37% here and gives the bar
                // 0.376.
                completePercentageLabel.text = Mathf.FloorToInt(achievement.percentCompleted) + "%";
			}

			if(progressBar != null)
			{
				progressBar.SetProgress(achievement.percentCompleted / 100, false);
			}

			// The two branches differ only in the icon name.
			if(achievement.IsCompleted())
			{
				descriptionLabel.text = Utils.LocalizationUtils.Get(achievementDescription.description);
				iconSprite.spriteName = achievement.description.iconName;
			}
			else 
			{
				descriptionLabel.text = Utils.LocalizationUtils.Get(achievementDescription.description);
				iconSprite.spriteName = achievement.description.iconNameIncompleted;
			}

			iconSprite.MakePixelPerfect();
		}
	}

	void LateUpdate()
	{
		Bounds colliderBounds = cachedCollider.bounds;
		Vector3 relativeBoundsMin = uiPanelTransform.InverseTransformPoint(colliderBounds.min);
		Vector3 relativeBoundsMax = uiPanelTransform.InverseTransformPoint(colliderBounds.max);

		// clipRange y is the clip centre and w is its height, so y 0 and w 400 give a range of
		// -200 to 200.
		float panelMin = uiPanel.clipRange.y - uiPanel.clipRange.w / 2f;
		float panelMax = panelMin + uiPanel.clipRange.w;

		// Overlap test: bounds from 190 to 250 against a range of -200 to 200 count as visible,
		// since -200 < 250 and 200 > 190.
		bool isWithinPanelRange = panelMin < relativeBoundsMax.y && panelMax > relativeBoundsMin.y;

		if(isWithinPanelRange)
		{
			// Children are toggled only when the state changes, with nameLabel's active state
			// standing for the whole row.
			if(!nameLabel.gameObject.activeSelf)
			{
				SetChildrenActive(true);
			}
		}
		else if(nameLabel.gameObject.activeSelf)
		{
			SetChildrenActive(false);
		}
	}

	void SetChildrenActive(bool active)
	{
		nameLabel.gameObject.SetActive(active);
		pointsLabel.gameObject.SetActive(active);
		descriptionLabel.gameObject.SetActive(active);

		if(completePercentageLabel != null)
		{
			completePercentageLabel.gameObject.SetActive(active);
		}

		iconSprite.gameObject.SetActive(active);

		if(progressBar != null)
		{
			progressBar.gameObject.SetActive(active);
		}
	}
}
