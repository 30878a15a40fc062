/// <summary>
/// Base for one stat row: Refresh writes the subclass's text for a penguin to the label, and
/// subclasses report which upgrade descriptions they match.
/// </summary>
public abstract class StatUpgradeEntry : MenuElement
{
    public UILabel statLabel;

    protected abstract string GetText(PenguinItem penguinItem);

    public void Refresh(PenguinItem penguinItem)
    {
        this.statLabel.text = this.GetText(penguinItem);
    }

    public abstract bool IsMatchingStatUpgradeDescription(StatUpgradeDescription statUpgradeDescription);
}
