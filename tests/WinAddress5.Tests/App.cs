using Xunit;

// The tests share App's static paths, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinAddress5
{
    /// <summary>
    /// The static paths that the data layer reads from the program's App, which is a WPF
    /// Application and is not compiled here.
    /// </summary>
    public static class App
    {
        public static string dataPath { get; set; }

        public static string dataName { get; set; }

        public static string ConnectionString { get; set; }
    }
}
