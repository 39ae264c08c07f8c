/*
 * Declares a hand-written subset of Word's COM object model, so managed code can add and look up
 * documents, reach their text through ranges, paragraphs and characters, change text, font and
 * bold, and save. Each interface carries the COM interface GUID the runtime uses to query the Word
 * object, and each member carries the dispatch id Word expects. A document leads to ranges through
 * Content or Range, a range leads to its Paragraphs, each Paragraph leads back to a Range, and
 * Characters yields one-character Ranges. Every returned object is marshaled as a COM interface
 * pointer and wrapped for managed use.
 */
namespace Word {

    /// <summary>
    /// A document's characters. With no InterfaceType attribute, a ComImport interface is treated
    /// as dual, and C# calls its members through vtable slots in declaration order. Adding or
    /// reordering members in any interface here changes which slot each call reaches.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0002095D-0000-0000-C000-000000000046")]
    [System.Reflection.DefaultMember("Item")]
    public interface Characters : System.Collections.IEnumerable
    {
        /// <summary>
        /// Read-only, and valid Item indexes run from 1 to this count, because Word collections
        /// index from 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(2)]
            get;
        }

        /// <summary>
        /// Returns the character at Index as a one-character Range. DefaultMember names Item for
        /// callers that honour it, such as VB, while C# must call Item explicitly. An index outside
        /// 1..Count surfaces as an exception from Word's error result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Word.Range Item([System.Runtime.InteropServices.In] int Index);
    }

    /// <summary>
    /// The open documents, which foreach can enumerate through IEnumerable and which Item looks up.
    /// </summary>
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0002096C-0000-0000-C000-000000000046")]
    public interface Documents : System.Collections.IEnumerable
    {
        /// <summary>
        /// Index is a VARIANT, so it can hold a boxed int position from 1 or a document name
        /// string. In on a ref parameter sends the value without copying changes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Word.Document Item(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object Index);

        /// <summary>
        /// Creates and returns a new document. Each argument is a VARIANT passed by reference, and
        /// Type.Missing leaves that argument at Word's default.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(14)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Word.Document Add(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object Template,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object NewTemplate, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object DocumentType, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object Visible);
    }

    /// <summary>
    /// Its only member here is Range, which is also the default member, so the paragraph's text and
    /// formatting are reached through that Range.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("00020957-0000-0000-C000-000000000046")]
    [System.Reflection.DefaultMember("Range")]
    public interface Paragraph
    {
        [System.Runtime.InteropServices.DispId(0)]
        Word.Range Range
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
    }

    /// <summary>
    /// Paragraphs of a range, enumerable with foreach and indexed from 1 through Item.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Reflection.DefaultMember("Item")]
    [System.Runtime.InteropServices.Guid("00020958-0000-0000-C000-000000000046")]
    public interface Paragraphs : System.Collections.IEnumerable
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Word.Paragraph Item([System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// Adds and returns a paragraph. The optional VARIANT Range gives the range the new
        /// paragraph goes before, and Type.Missing omits it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(5)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Word.Paragraph Add(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object Range);
    }

    /// <summary>
    /// A contiguous span of a document. Text is the default member, and Font, Bold and Paragraphs
    /// all refer to exactly this span.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0002095E-0000-0000-C000-000000000046")]
    [System.Reflection.DefaultMember("Text")]
    public interface Range
    {
        /// <summary>
        /// Both accessors marshal as BSTR. Assigning Text replaces the span's content, so setting
        /// it on Content rewrites the whole document body.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        string Text
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Font is passed as a COM interface pointer in both directions, and setting it applies
        /// that font's attributes to the whole span.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        Word.Font Font
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(5)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            set;
        }

        [System.Runtime.InteropServices.DispId(59)]
        Word.Paragraphs Paragraphs
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(59)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Declared as int rather than bool, so callers read and write a number that applies to the
        /// whole span.
        /// </summary>
        [System.Runtime.InteropServices.DispId(130)]
        int Bold
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(130)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(130)]
            [param: System.Runtime.InteropServices.In]
            set;
        }
    }

    /// <summary>
    /// The core document interface, with Name as its read-only default member.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("0002096B-0000-0000-C000-000000000046")]
    [System.Reflection.DefaultMember("Name")]
    public interface _Document
    {
        [System.Runtime.InteropServices.DispId(0)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Every character of the document, each element being a one-character Range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        Word.Characters Characters
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(19)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// A Range over the document's main text, so reading its Text returns the whole body as one
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        Word.Range Content
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(41)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// The eleven VARIANT arguments are positional, with Type.Missing standing for each one
        /// left at Word's default. For example, FileName set to a path string and the other ten set
        /// to Type.Missing saves under that path in the default format.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(102)]
        void SaveAs(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object FileName,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object FileFormat, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object LockComments, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object Password,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object AddToRecentFiles, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object WritePassword,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object ReadOnlyRecommended, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object EmbedTrueTypeFonts, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object SaveNativePictureFormat,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object SaveFormsData,
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object SaveAsAOCELetter);

        /// <summary>
        /// Returns the span between character positions Start and End, each a VARIANT holding an
        /// int. Start 0 and End 5 covers the first five characters, and omitting both gives the
        /// whole document.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2000)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Word.Range Range(
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] 
            ref object Start, 
            [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
            ref object End);
    }
}
