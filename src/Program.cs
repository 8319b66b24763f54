/*
 * Entry point constructs a LocalizationFileConverter and discards the instance.
 */
namespace LicenseAgreement.Util
{
    static class Program
    {
        static void Main()
        {
            new LocalizationFileConverter();
        }
    }
}
