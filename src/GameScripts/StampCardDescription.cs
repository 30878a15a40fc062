using System.Collections.Generic;
using System.Xml.Linq;

public class StampCardDescription : Description
{
    public int month { get; private set; }

    public int totalDays { get; private set; }

    private List<StampCardRewardDescription> rewards;

    public override void InitializeFromXml(XElement element)
    {
        base.InitializeFromXml(element);

        this.month = ParseIntXmlAttribute(element, "month", 0);
        this.totalDays = ParseIntXmlAttribute(element, "totalDays", 0);

        this.rewards = new List<StampCardRewardDescription>();
        int maxDay = 0;

        foreach (XElement rewardElement in element.Elements("reward"))
        {
            StampCardRewardDescription reward = new StampCardRewardDescription();
            reward.InitializeFromXml(rewardElement);
            this.rewards.Add(reward);

            if (reward.day > maxDay)
            {
                maxDay = reward.day;
            }
        }

        if (this.totalDays == 0)
        {
            this.totalDays = maxDay;
        }
    }

    public StampCardRewardDescription GetRewardForDay(int day)
    {
        StampCardRewardDescription result = null;

        foreach (StampCardRewardDescription reward in this.rewards)
        {
            if (reward.day == day)
            {
                result = reward;
                break;
            }
        }

        return result;
    }
}
