using Dorsaren.Domain;

namespace Dorsaren.Forms.TagSuggestions
{
    /// <summary>
    /// Raised with the tags of a clicked suggestion.
    /// </summary>
    public delegate void TagsInteractedEventHandler(object sender, TagsInteractedEventArgs e);
}
