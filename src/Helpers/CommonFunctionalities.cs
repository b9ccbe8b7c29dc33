using System;

namespace MireRex.Library.Spread.Helpers
{
    /// <summary>
    /// Small helpers shared by the loader and the saver.
    /// </summary>
    internal class CommonFunctionalities : IDisposable
    {
        private bool _isDisposed = false;

        /// <summary>
        /// A new name, unique on every call, for a temporary folder.
        /// </summary>
        internal string GetUniqueIdentifier()
        {
            return Guid.NewGuid().ToString("N");
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }
}
