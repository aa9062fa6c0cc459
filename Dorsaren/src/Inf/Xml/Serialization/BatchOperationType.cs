/*
 * Declares the two operation kinds a batch can carry: insert and delete.
 */
namespace Dorsaren.Inf.Xml.Serialization
{
  public enum BatchOperationType
  {
    insert,
    delete
  }
}
