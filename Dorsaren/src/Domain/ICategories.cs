namespace Dorsaren.Domain
{
    /// <summary>
    /// Outlook's master category list as the tag code changes it: the live list (Categories) or a
    /// record of changes to replay later (ConfigCategoriesCache).
    /// </summary>
    public interface ICategories
    {
        void AddCategory(string categoryName, TagColor categoryColor, bool skipDuplicateCheck);

        void RemoveCategory(string categoryName);

        void ChangeColor(string categoryName, TagColor newColor);
    }
}
