/// <summary>
/// PhoneNumber.cs
/// 
/// Creates a new PhoneNumber object that contains the the type
/// of the phone number and the phone number itself.
/// 
/// If the Type == PhoneNumberType.Invalid, then there is a problem
/// with the number.
/// </summary>

namespace Dorsaren.Domain.Info
{
	/// <summary>
	/// Value type; the default instance has a null Value and the enum's zero Type.
	/// </summary>
	public struct PhoneNumber
	{
		public string Value { get; set; }
		public PhoneNumberType Type { get; set; }
	}
}
