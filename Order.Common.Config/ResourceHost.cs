#pragma warning disable 1591
/// <summary>
/// Stand-in for the lookup of the build's hidden strings. It holds no text and decodes nothing:
/// every key gives null, so the links that GlobalConfig reads through it stay unset.
/// </summary>
public static class ResourceHost {
    public static class ResourceLookup {
        public static string AWBT2LFw3(int key) {
            return null;
        }
    }
}
