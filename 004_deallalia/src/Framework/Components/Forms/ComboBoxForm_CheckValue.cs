namespace de.allalia.Framework.Components.Forms
{
    /// <summary>
    /// Checks the value chosen in a ComboBoxForm: null accepts it, any other string is the error
    /// message shown to the user.
    /// </summary>
    public delegate string ComboBoxForm_CheckValue(object value);
}
