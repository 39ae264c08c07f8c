namespace de.allalia.Framework.Components.Forms
{
    /// <summary>
    /// Checks the text typed into a StringInputForm: null accepts it, any other string is the
    /// error message shown to the user.
    /// </summary>
    public delegate string StringInputForm_CheckString(string value);
}
