/*
 * Serializable worksheet parts: a dimension that builds its ref attribute from start and end cell
 * references, and a data validation rule with a type, three flags, a target range and a formula.
 * Start and End are kept out of the XML and appear only through Ref, whose setter discards input.
 * Dispose on either class only sets a flag, so later calls do nothing.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
    public class WorksheetDimension : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;
        private string _start = null;
        private string _end = null;

        #endregion

        #region . Xml Attributes .

        /// <summary>
        /// Joins the two references with a colon when they differ and returns Start alone when they
        /// match. Start "A1" and End "D10" give "A1:D10"; both "B2" gives "B2". Both null gives
        /// null, which XmlSerializer leaves out. If only Start is set, the null End formats as
        /// empty, giving "A1:".
        /// </summary>
        [XmlAttribute("ref")]
        public string Ref
        {
            get
            {
                string returnValue = null;

                if (_start != _end)
                {
                    returnValue = string.Format("{0}:{1}", _start, _end);
                }
                else
                {
                    returnValue = _start;
                }

                return returnValue;
            }
            // The setter discards input, so deserializing a ref leaves Start and End unchanged.
            set
            {
                
            }
        }

        [XmlIgnore]
        public string Start
        {
            get
            {
                return _start;
            }
            set
            {
                _start = value;
            }
        }

        [XmlIgnore]
        public string End
        {
            get
            {
                return _end;
            }
            set
            {
                _end = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

        public void Dispose()
        {
            if (!_isDisposed)
            {
                GC.ReRegisterForFinalize(this);
                _isDisposed = true;
            }
        }
    }

    public class WorksheetDataValidation : IDisposable
    {
        #region . Privates .

        private bool _isDisposed = false;

        private string _type = null;
        /// <summary>
        /// The three flags default to 1; as value types they are always written.
        /// </summary>
        private short _allowBlank = 1;
        private short _showInputMessage = 1;
        private short _showErrorMessage = 1;
        private string _sqref = null;
        /// <summary>
        /// Written as a formula1 child element rather than an attribute; XmlSerializer leaves the
        /// element out when the value is null.
        /// </summary>
        private string _formula = null;

        #endregion

        #region . Xml Attributes .

        [XmlAttribute("type")]
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }

        [XmlAttribute("allowBlank")]
        public short AllowBlank
        {
            get
            {
                return _allowBlank;
            }
            set
            {
                _allowBlank = value;
            }
        }

        [XmlAttribute("showInputMessage")]
        public short ShowInputMessage
        {
            get
            {
                return _showInputMessage;
            }
            set
            {
                _showInputMessage = value;
            }
        }

        [XmlAttribute("showErrorMessage")]
        public short ShowErrorMessage
        {
            get
            {
                return _showErrorMessage;
            }
            set
            {
                _showErrorMessage = value;
            }
        }

        [XmlAttribute("sqref")]
        public string Sqref
        {
            get
            {
                return _sqref;
            }
            set
            {
                _sqref = value;
            }
        }

        [XmlElement("formula1")]
        public string Formula
        {
            get
            {
                return _formula;
            }
            set
            {
                _formula = value;
            }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get
            {
                return _isDisposed;
            }
        }

        #endregion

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
