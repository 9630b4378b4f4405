// Licence stand-in. It replaces the vendor's online licence check, which cannot be reached
// or rebuilt here. It always refuses: no name and key are ever accepted, so the program
// stays an unregistered trial (30 days from the first use, see RegisterProgram).
// The main project compiles this file into the program (<Compile Include="..\stubs\Licence\*.cs" />).

namespace Stock_Analysis
{
    internal static class LicenceServer
    {
        /// <summary>Always false: the registration is refused.</summary>
        public static bool Validate(string name, string key) => false;
    }
}
