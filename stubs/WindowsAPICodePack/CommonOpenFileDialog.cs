// Stands in for the Windows API Code Pack's open dialog, which no registry here serves: ShowDialog hands on
// to WPF's own file and folder dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult
    {
        None,
        Ok,
        Cancel
    }

    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string rawDisplayName, string extensionList)
        {
            Filter = $"{rawDisplayName}|{extensionList}";
        }

        internal string Filter { get; }
    }

    public class CommonOpenFileDialog : IDisposable
    {
        public string? InitialDirectory { get; set; }

        public bool IsFolderPicker { get; set; }

        public List<CommonFileDialogFilter> Filters { get; } = new List<CommonFileDialogFilter>();

        public string FileName { get; private set; } = string.Empty;

        public CommonFileDialogResult ShowDialog()
        {
            CommonItemDialog dialog = IsFolderPicker
                ? new OpenFolderDialog()
                : new OpenFileDialog { Filter = string.Join("|", Filters.Select(filter => filter.Filter)) };
            dialog.InitialDirectory = InitialDirectory ?? string.Empty;
            if (dialog.ShowDialog() != true) return CommonFileDialogResult.Cancel;
            FileName = dialog is OpenFolderDialog folderDialog ? folderDialog.FolderName : ((OpenFileDialog)dialog).FileName;
            return CommonFileDialogResult.Ok;
        }

        /// <summary>
        /// Does nothing in this stub; the library's dialog releases its native dialog here.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
