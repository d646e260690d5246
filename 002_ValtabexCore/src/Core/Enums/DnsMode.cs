/*
 * How DNS is configured: skipped, automatic or manual.
 */
namespace Valtabex.Core.Enums
{
    public enum DnsMode
    {
        Skip,
        Auto,
        Manual
    }
}
