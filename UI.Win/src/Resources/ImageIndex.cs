/// <summary>
/// The forms that lack `using UI.Win.Resources;` name IconResources from the global namespace
/// (some as global::IconResources): this is the same class under that name.
/// </summary>
public class IconResources : UI.Win.Resources.IconResources
{
}

namespace UI.Win.Resources
{
    /// <summary>
    /// 列表图标序号 (positions in IconResources.ImageList).
    /// </summary>
    public enum ImageIndex
    {
        Entity = IconResources.Icons.Doc,
        已过账 = IconResources.Icons.Posting,
    }
}
