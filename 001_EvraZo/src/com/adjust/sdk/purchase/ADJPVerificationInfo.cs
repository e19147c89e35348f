/*
 * Carries the result of a purchase verification: an integer status code, a text message and an
 * optional verification state. Each value sits in a private field and is exposed through a plain
 * property that reads or writes it with no checks. The object is filled by setting its properties,
 * and any value may be overwritten later.
 */
namespace com.adjust.sdk.purchase
{
    public class ADJPVerificationInfo
    {
        private int statusCode;

        private string message;

        /// <summary>
        /// Nullable, so the result can carry no state at all; it stays null until a value is set.
        /// </summary>
        private ADJPVerificationState? verificationState;

        public int StatusCode
        {
            get { return statusCode; }
            set { statusCode = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }

        public ADJPVerificationState? VerificationState
        {
            get { return verificationState; }
            set { verificationState = value; }
        }
    }
}
