/*
 * Matches a path against a name filter after expanding it to an absolute path, so relative names
 * resolve against the current directory.
 */
using System;
using NameFilter = ICSharpCode.SharpZipLib.Core.NameFilter;

namespace MireRex.Library.Spread.Helpers.SharpZipLib.Core {
    internal class PathFilter : IScanFilter {
        private NameFilter nameFilter_;

        private bool _isDisposed = false;

        internal bool IsDisposed {
            get { return _isDisposed; }
        }

        internal void Dispose() {
            if(!_isDisposed) {
                if (nameFilter_ != null) {
                    nameFilter_ = null;
                }
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        public PathFilter(string filter) {
            nameFilter_ = new NameFilter(filter);
        }

        public virtual bool IsMatch(string name) {
            bool bIsMatch = false;
            if (name != null) {
                // An empty name is passed on as empty because Path.GetFullPath throws on an empty
                // string; a null name returns false without consulting the filter.
                string fullPath = name.Length > 0 ? System.IO.Path.GetFullPath(name) : "";
                bIsMatch = nameFilter_.IsMatch(fullPath);
            }

            return bIsMatch;
        }
    }
}
