namespace DalvaNix.Server
{
    public enum ResetKeyResponseTypes : byte
    {
        /// <summary>
        /// New password was send to registered email address.
        /// </summary>
        EmailWasSent,

        /// <summary>
        /// Error, email could not been sent.
        /// </summary>
        EmailCouldNotBeSent,

        /// <summary>
        /// Values are implicit from order starting at 0, so reordering changes every later number.
        /// </summary>
        NewPasswordIsSet,

        ResetKeyIsNotValid,
    }
}
