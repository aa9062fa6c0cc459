namespace Dorsaren.Services
{
  ///<summary>
  /// Various declarations needed with the application.
  ///</summary>
  public struct Declarations
  {
    ///<summary>
    /// This value is used in WebRequestState to construct a URI for our webservice.
    /// A change to this value in the future will require all users both internal and
    /// beta to obtain a new copy of Dorsaren.
    ///</summary>
    public const string SchemaVersion = "http://www.schemas.example/dorsaren"; // DO NOT CHANGE
  }
}
