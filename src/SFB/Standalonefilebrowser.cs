/*
 * Plain data types: ExtensionFilter pairs a filter name with its extensions, and WindowWrapper
 * lets a raw window handle be passed wherever Windows Forms expects an IWin32Window, such as a
 * dialog owner.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SFB
{
    [StructLayout(LayoutKind.Sequential)]
    public struct ExtensionFilter
    {
        public string Name;
        public string[] Extensions;

        public ExtensionFilter(string filterName, params string[] filterExtensions)
        {
            Name = filterName;
            Extensions = filterExtensions;
        }
    }

    public class WindowWrapper : IWin32Window
    {
        private IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
        {
            _hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return _hwnd; }
        }
    }
}
