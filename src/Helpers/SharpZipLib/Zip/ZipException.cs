namespace MireRex.Library.Spread.Helpers.SharpZipLib.Zip
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The Serializable attribute and the protected serialization constructor let this exception be
    /// serialized along with its message and inner exception.
    /// </summary>
    [Serializable()]
    class ZipException : Exception
    {
        // Constructors

        /// <summary>
        /// Initialize a new instance of <see cref="ICSharpCode.SharpZipLib.ZipException">Zip Exception</see>.
        /// </summary>
        public ZipException()
        {

        }

        /// <summary>
        /// Initialize a new instance of <see cref="ICSharpCode.SharpZipLib.ZipException">Zip Exception</see>.
        /// </summary>
        public ZipException(string message) : base(message)
        {

        }

        /// <summary>
        /// Initialize a new instance of the <see cref="ICSharpCode.SharpZipLib.ZipException">Zip Exception</see> class with a specified error message and
        /// a reference to the inner exception that is the cause of this exception.
        /// </summary>
        public ZipException(string message, Exception exception) : base(message, exception)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ZipException"></see> class with serialized data.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo">SerializationInfo</see> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The <see cref="StreamingContext">StreamingContext</see> that contains contextual information about the source or destination.</param>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="info">info</paramref> is null.</exception>
        /// <exception cref="SerializationException">Thrown when unable to deserialize the object.</exception>
        protected ZipException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
