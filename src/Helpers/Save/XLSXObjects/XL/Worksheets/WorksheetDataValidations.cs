using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Worksheets
{
    /// <summary>
    /// Data Validations.  This element is a collection of the worksheet's data validation rules; the
    /// count attribute always matches the number of dataValidation elements.
    /// </summary>
    public class WorksheetDataValidations : IDisposable
    {
        private bool _isDisposed = false;
        private List<WorksheetDataValidation> _dataValidation = null;

        public WorksheetDataValidations()
        {
            // Starts empty so that Count and serialization never see a null list.
            _dataValidation = new List<WorksheetDataValidation>();
        }

        //attributes
        [XmlAttribute("count")]
        public int Count
        {
            // Derived from the list; the setter is empty so XmlSerializer still writes it.
            get { return _dataValidation.Count; }
            set
            {
            }
        }

        [XmlElement("dataValidation")]
        public List<WorksheetDataValidation> DataValidation
        {
            get { return _dataValidation; }
            set { _dataValidation = value; }
        }

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        /// <summary>
        /// Clean up.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                // Clean up any inner objects, here
                if (_dataValidation != null)
                {
                    foreach (WorksheetDataValidation dataValidation in _dataValidation)
                    {
                        dataValidation.Dispose();
                    }
                }
                GC.ReRegisterForFinalize(this);
                this._isDisposed = true;
            }
        }
    }
}
