// Stand-in for the device's file picker (Xamarin.Essentials' FilePicker is the tablet's own
// dialog, and the package throws on this platform): each pick hands back the next file that the
// caller queued, and null - a cancelled pick - when none is queued.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class PickOptions
    {
        public string PickerTitle { get; set; }
    }

    public class FileResult
    {
        public FileResult(string fullPath)
        {
            FullPath = fullPath;
        }

        public string FullPath { get; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public static class FilePicker
    {
        private static readonly Queue<string> escolhas = new Queue<string>();

        /// <summary>The file that the next pick hands back.</summary>
        public static void EscolherNaProximaVez(string caminho) => escolhas.Enqueue(caminho);

        public static Task<FileResult> PickAsync(PickOptions options = null)
            => Task.FromResult(escolhas.Count > 0 ? new FileResult(escolhas.Dequeue()) : null);
    }
}
