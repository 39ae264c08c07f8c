/// <summary>
/// Holds a line number, the text of that line and an error message as three read/write properties;
/// nothing is checked or derived.
/// </summary>
public class StDataErrorObject
{
    int lineNumber;
    string line;
    string errorMsg;

    public int LineNumber
    {
        get { return this.lineNumber; }
        set { this.lineNumber = value; }
    }

    public string Line
    {
        get { return this.line; }
        set { this.line = value; }
    }

    public string ErrorMsg
    {
        get { return this.errorMsg; }
        set { this.errorMsg = value; }
    }
}
