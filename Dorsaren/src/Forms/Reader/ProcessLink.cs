namespace Dorsaren.Forms.Reader
{
  using HtmlAgilityPack;

  ///<summary>
  /// Processes a link attribute of an HTML node.
  ///</summary>
  public delegate bool ProcessLink(string linkAttributeName, HtmlNode node, HtmlAttribute attribute);
}
