/*
 * COM interop declarations for Visual Studio: an imported macro interface, a native property-sheet
 * page structure, and enums for editor actions, movement scope and recording mode. The imported
 * interface and the struct mirror native definitions. Their GUID, member order and field types fix
 * the binary layout and must not be altered.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace GaldeRel.CRM_Solution_Manager
{
    /// <summary>
    /// ComImport over an IUnknown-based vtable. The runtime binds to the native interface
    /// identified by this GUID, and the methods map to vtable slots in declaration order.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("55ED27C1-4CE7-11D2-890F-0060083196C6")]
    [ComConversionLoss]
    internal interface IVsMacros
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetMacroCommands([Out] IntPtr ppsaMacroCanonicalNames);
    }

    /// <summary>
    /// Values run from 0 (None, the default) to 21 without gaps.
    /// </summary>
    public enum LastMacro
    {
        None = 0,
        Text = 1,
        DownArrowLine = 2,
        DownArrowLineSelection = 3,
        DownArrowPara = 4,
        DownArrowParaSelection = 5,
        UpArrowLine = 6,
        UpArrowLineSelection = 7,
        UpArrowPara = 8,
        UpArrowParaSelection = 9,
        LeftArrowChar = 10,
        LeftArrowCharSelection = 11,
        LeftArrowWord = 12,
        LeftArrowWordSelection = 13,
        RightArrowChar = 14,
        RightArrowCharSelection = 15,
        RightArrowWord = 16,
        RightArrowWordSelection = 17,
        DeleteChar = 18,
        DeleteWord = 19,
        BackspaceChar = 20,
        BackspaceWord = 21,
    }

    /// <summary>
    /// Suppresses the analyzer rules that ask for [Flags] and for a zero member. With no zero
    /// member, default(MoveScope) names no scope. Line (5) is declared before Paragraph (4).
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags")]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue")]
    public enum MoveScope
    {
        Character = 1,
        Word = 2,
        Line = 5,
        Paragraph = 4,
    }

    /// <summary>
    /// Sequential with Pack = 4, so marshalling lays out the fields in this order on 4-byte
    /// boundaries. Reordering or retyping any field changes the native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    [ComConversionLoss]
    internal struct _VSPROPSHEETPAGE
    {
        public uint dwSize;
        public uint dwFlags;
        [ComAliasName("vbapkg.ULONG_PTR")]
        public uint hInstance;
        public ushort wTemplateId;
        public uint dwTemplateSize;
        [ComConversionLoss]
        public IntPtr pTemplate;
        [ComAliasName("vbapkg.ULONG_PTR")]
        public uint pfnDlgProc;
        [ComAliasName("vbapkg.LONG_PTR")]
        public int lParam;
        [ComAliasName("vbapkg.ULONG_PTR")]
        public uint pfnCallback;
        [ComConversionLoss]
        public IntPtr pcRefParent;
        public uint dwReserved;
        [ComConversionLoss]
        [ComAliasName("vbapkg.wireHWND")]
        public IntPtr hwndDlg;
    }

    /// <summary>
    /// No zero member, so the default value is not a named mode.
    /// </summary>
    internal enum _VSRECORDMODE
    {
        VSRECORDMODE_ABSOLUTE = 1,
        VSRECORDMODE_RELATIVE = 2,
    }
}
