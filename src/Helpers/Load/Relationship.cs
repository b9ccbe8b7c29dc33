/*
 * Holds a relationship's ID and Location strings, both null until set, plus a disposed flag; the
 * class does not implement IDisposable, so callers must call Dispose directly.
 */
using System;

namespace MireRex.Library.Spread.Helpers.Load
{
    internal class Relationship
    {
        private string _id = null;
        private bool _isDisposed = false;
        private string _location = null;

        internal string ID
        {
            get { return _id; }
            set { _id = value; }
        }
        internal bool IsDisposed
        {
            get { return _isDisposed; }
        }
        internal string Location
        {
            get { return _location; }
            set { _location = value; }
        }
        internal void Dispose()
        {
            // After the first call, further calls change nothing.
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }
    }
}
