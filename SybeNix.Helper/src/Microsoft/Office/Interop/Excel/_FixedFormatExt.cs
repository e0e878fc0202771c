/*
 * Declares a few Excel automation types in the Excel interop namespace, enough to reach the active
 * workbook and export it to PDF or XPS. The TypeIdentifier attributes mark them as equivalent to
 * the library types with the same GUIDs and names. Each member is called through IDispatch by its
 * DispId, so an ID that does not match Excel's makes the call fail at run time.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel.Design.Serialization;

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// These enum values must equal Excel's own, since they cross COM as plain integers.
    /// </summary>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlFixedFormatQuality")]
    public enum XlFixedFormatQuality : int
    {
        xlQualityStandard = 0,
        xlQualityMinimum = 1,
    }

    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlFixedFormatType")]
    public enum XlFixedFormatType : int
    {
        xlTypePDF = 0,
        xlTypeXPS = 1,
    }

    [ComImport]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    [DefaultMember("_Default")]
    public interface _Application
    {
        /// <summary>
        /// The DispId, not the member name, selects which Excel member is invoked.
        /// </summary>
        [DispId(307)]
        object ActiveSheet
        {
            [DispId(307)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }

        [DispId(308)]
        Workbook ActiveWorkbook
        {
            [DispId(308)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// DispId 0 is the default member that DefaultMember names.
        /// </summary>
        [DispId(0)]
        string _Default
        {
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
    }

    [ComImport]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeIdentifier]
    public interface _Workbook
    {
        [DispId(110)]
        string Name
        {
            [DispId(110)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Only Type is required; C# lets callers omit the optional object parameters of a COM
        /// method, and those are then sent as missing.
        /// </summary>
        [DispId(2493)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ExportAsFixedFormat([In] XlFixedFormatType Type, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Filename, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Quality, [In][Optional][MarshalAs(UnmanagedType.Struct)] object IncludeDocProperties, [In][Optional][MarshalAs(UnmanagedType.Struct)] object IgnorePrintAreas, [In][Optional][MarshalAs(UnmanagedType.Struct)] object From, [In][Optional][MarshalAs(UnmanagedType.Struct)] object To, [In][Optional][MarshalAs(UnmanagedType.Struct)] object OpenAfterPublish, [In][Optional][MarshalAs(UnmanagedType.Struct)] object FixedFormatExtClassPtr);


    }
}
