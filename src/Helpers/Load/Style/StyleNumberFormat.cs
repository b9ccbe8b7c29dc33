/*
 * Holds a number format as an ID and a format code, where assigning ID also derives the code. The
 * ID setter calls ParseById, which fills FormatCode for a few IDs in the predefined range and
 * resets other IDs in that range to -1 with an empty code. IDs outside the range keep whatever
 * FormatCode was already set.
 */
using System;

namespace MireRex.Library.Spread.Helpers.Load.Style {
    internal class StyleNumberFormat {
        private int _id = -1;
        private string _formatCode = null;

        private bool _isDisposed = false;

        public StyleNumberFormat() {
        }

        internal int ID {
            get { return _id; }
            set {
                _id = value;
                // For IDs from 1 to 166 this replaces FormatCode, so set ID before assigning a
                // custom FormatCode.
                ParseById();
            }
        }

        internal string FormatCode {
            get { return _formatCode; }
            set { _formatCode = value; }
        }

        internal bool IsDisposed {
            get { return _isDisposed; }
        }

        internal bool IsPredefinedID {
            get {
                bool Value = false;

                // True for 1 through 166; 0, -1 and anything from 167 upward are not predefined.
                if (_id < 167 && _id > 0) {
                    Value = true;
                } else {
                    Value = false;
                }
                
                return Value;
            }
        }
        
        internal void Dispose() {
            if(!_isDisposed) {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }

        private void ParseById() {
            try {
                if(IsPredefinedID){
                    switch (_id) {
                        case 2:
                            _formatCode = "0,00";
                            break;
                        case 6:
                            _formatCode = "0,00%";
                            break;
                        case 11:
                            _formatCode = "0,00E+00";
                            break;
                        case 12:
                            _formatCode = "# ?/?";
                            break;
                        case 14:
                            _formatCode = "mm/dd/yyyy";
                            break;
                        default:
                            // For example ID 3 is in range but not mapped, so ID becomes -1 and
                            // FormatCode becomes empty.
                            _id = -1;
                            _formatCode = "";
                            break;
                    }
                }
            } catch(Exception) {
            }
        }
    }
}
