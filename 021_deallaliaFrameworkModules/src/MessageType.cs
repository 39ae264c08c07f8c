namespace de.allalia.Framework.Modules
{
    /// <summary>
    /// Nachrichten, die ein Modul über IModuleHost.SendMessage an seinen Host schickt.
    /// Hosts und Module schreiben die Namen verschieden; Namen gleicher Bedeutung haben
    /// denselben Wert, damit der Host zeigt, was ein Modul sendet.
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Fehlermeldung: messages[0] ist der Text.
        /// </summary>
        ErrorMessage = 0,
        Error = ErrorMessage,
        ERROR = ErrorMessage,
        STATUSBAR_ERROR = ErrorMessage,
        SET_UI_STATE_ERROR = ErrorMessage,

        /// <summary>
        /// Warnung: messages[0] ist der Text, messages[1] eine ErrorObjectCollection oder null.
        /// </summary>
        WarningMessage = 1,
        Warning = WarningMessage,
        WARNING = WarningMessage,
        MT_WARNING = WarningMessage,

        /// <summary>
        /// Hinweis bzw. Statustext: messages[0] ist der Text.
        /// </summary>
        InfoMessage = 2,
        Info = InfoMessage,
        INFO = InfoMessage,
        Message = InfoMessage,
        STATUS = InfoMessage,
        SET_TEXT = InfoMessage
    }
}
