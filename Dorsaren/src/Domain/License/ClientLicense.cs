/*
 * Plain data holder pairing a license serial number with a client identifier.
 */
namespace Dorsaren.Domain.License
{
    public class ClientLicense
    {
        public string SerialNumber { get; set; }

        public string ClientId { get; set; }
    }
}
