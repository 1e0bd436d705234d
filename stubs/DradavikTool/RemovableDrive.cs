// Stands for the download tool's removable drive: a folder (DRADAVIK_TOOL_DRIVE, or Folder) is the drive, Label its volume label.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DradavikTool
{
    public static class RemovableDrive
    {
        /// <summary>The folder that stands for the plugged-in tool's drive; null or missing = no tool plugged in.</summary>
        public static string Folder = Environment.GetEnvironmentVariable("DRADAVIK_TOOL_DRIVE");

        /// <summary>The drive's volume label.</summary>
        public static string Label = "DRADAVIK";

        /// <summary>The root of the plugged-in drive whose volume label is one of these (any, when none are given), else null.</summary>
        public static string Find(IEnumerable<string> volumeLabels)
        {
            var labels = (volumeLabels ?? Enumerable.Empty<string>()).Where(l => !string.IsNullOrWhiteSpace(l)).ToList();
            if (string.IsNullOrEmpty(Folder) || !Directory.Exists(Folder))
            {
                return null;
            }
            return labels.Count == 0 || labels.Any(l => l.Trim().Equals(Label, StringComparison.OrdinalIgnoreCase)) ? Folder : null;
        }
    }
}
