/*
 * Serializes a picture anchored between two cells of a spreadsheet drawing, with From and To
 * giving the corner cells and offsets and Pic holding the picture. The constructor creates all
 * three children so Equals and Dispose can reach into them directly. Equals decides whether two
 * anchors describe the same placement by comparing both corners, the picture's id and name, and
 * the embedded image reference. Dispose releases the three children before marking the object
 * disposed.
 */
using System.Linq;
using System.Xml.Serialization;
using System;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Drawings {
    /// <summary>
    ///TwoCellAnchor - Class.
    ///</summary>
    [XmlRoot("twoCellAnchor", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing", IsNullable=false)]
    public class TwoCellAnchor : IDisposable {
        
        private bool _isDisposed = false;
        
        /// <summary>
        ///editAs - XmlAttribute
        ///</summary>
        private string _editAs = "oneCell";
        
        /// <summary>
        ///from - XmlElement
        ///</summary>
        private DrawingCellLocation _from = null;
        
        /// <summary>
        ///to - XmlElement
        ///</summary>
        private DrawingCellLocation _to = null;
        
        /// <summary>
        ///pic - XmlElement
        ///</summary>
        private Pic _pic = null;
        
        /// <summary>
        ///clientData - XmlElement
        ///</summary>
        private string _clientData = "";
        
        /// <summary>
        ///TwoCellAnchor - Constructor
        ///</summary>
        public TwoCellAnchor() {
            // Equals and Dispose dereference these without null checks, so replacing one with null
            // through its setter makes those calls throw.
            _from = new DrawingCellLocation();
            _to = new DrawingCellLocation();
            _pic = new Pic();
        }
        
        /// <summary>
        ///editAs - Getter / Setter
        ///</summary>
        [XmlAttribute("editAs")]
        public string EditAs {
            get { return _editAs; }
            set { _editAs = value; }
        }
        
        /// <summary>
        ///from - Getter / Setter
        ///</summary>
        [XmlElement("from", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
        public DrawingCellLocation From {
            get { return _from; }
            set { _from = value; }
        }
        
        /// <summary>
        ///to - Getter / Setter
        ///</summary>
        [XmlElement("to", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
        public DrawingCellLocation To {
            get { return _to; }
            set { _to = value; }
        }
        
        /// <summary>
        ///pic - Getter / Setter
        ///</summary>
        [XmlElement("pic", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
        public Pic Pic {
            get { return _pic; }
            set { _pic = value; }
        }
        
        /// <summary>
        ///clientData - Getter / Setter
        ///</summary>
        [XmlElement("clientData", Namespace="http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")]
        public string ClientData {
            // Starts as an empty string, so the serializer writes an empty clientData element
            // instead of omitting it as it would for null.
            get { return _clientData; }
            set { _clientData = value; }
        }
        
        /// <summary>
        ///IsDisposed - Getter / Setter
        ///</summary>
        [XmlIgnore]
        public bool IsDisposed {
            get { return _isDisposed; }
        }

        /// <summary>
        ///Equals - Method
        ///</summary>
        internal bool Equals(TwoCellAnchor OtherTwoCellAnchor) {
            // Starts true and only ever turns false. Every later check also requires isEqual, so
            // after the first mismatch no assignment or nested name or embed comparison runs.
            bool isEqual = true;
            try {
                // The eight position checks compare column, column offset, row and row offset of
                // both corners; a single difference, such as From.Row 2 against 3, makes the
                // anchors unequal.
                if (_from.Col != OtherTwoCellAnchor.From.Col && isEqual){
                    isEqual = false;
                }
                if (_from.ColOff != OtherTwoCellAnchor.From.ColOff && isEqual){
                    isEqual = false;
                }
                if (_from.Row != OtherTwoCellAnchor.From.Row && isEqual){
                    isEqual = false;
                }
                if (_from.RowOff != OtherTwoCellAnchor.From.RowOff && isEqual){
                    isEqual = false;
                }
                if (_to.Col != OtherTwoCellAnchor.To.Col && isEqual){
                    isEqual = false;
                }
                if (_to.ColOff != OtherTwoCellAnchor.To.ColOff && isEqual){
                    isEqual = false;
                }
                if (_to.Row != OtherTwoCellAnchor.To.Row && isEqual){
                    isEqual = false;
                }
                if (_to.RowOff != OtherTwoCellAnchor.To.RowOff && isEqual){
                    isEqual = false;
                }
                // The other anchor's From, To, Pic, NvPicPr, CNvPr, BlipFill and Blip are
                // dereferenced unconditionally, so the argument and those members must be non-null
                // or an exception reaches the caller.
                if (_pic.NvPicPr.CNvPr.Id != OtherTwoCellAnchor.Pic.NvPicPr.CNvPr.Id && isEqual){
                    isEqual = false;
                }
                // Names are compared null-aware: both null counts as equal, exactly one null as
                // unequal, and two non-null names are compared with !=. For example, a set name
                // here against a null name on the other anchor takes the else branch and yields
                // false.
                if(_pic.NvPicPr.CNvPr.Name != null && isEqual){
                    if(OtherTwoCellAnchor.Pic.NvPicPr.CNvPr.Name != null && isEqual){
                        if(_pic.NvPicPr.CNvPr.Name != OtherTwoCellAnchor.Pic.NvPicPr.CNvPr.Name && isEqual){
                            isEqual = false;
                        }
                    } else {
                        isEqual = false;
                    }
                } else {
                    if (OtherTwoCellAnchor.Pic.NvPicPr.CNvPr.Name != null && isEqual){
                        isEqual = false;
                    }
                }
                // The embedded image reference follows the same null rules as the name, so
                // pictures with different Embed values are unequal even when everything else
                // matches.
                if(_pic.BlipFill.Blip.Embed != null && isEqual){
                    if(OtherTwoCellAnchor.Pic.BlipFill.Blip.Embed != null && isEqual){
                        if(_pic.BlipFill.Blip.Embed != OtherTwoCellAnchor.Pic.BlipFill.Blip.Embed && isEqual){
                            isEqual = false;
                        }
                    } else {
                        isEqual = false;
                    }
                } else {
                    if (OtherTwoCellAnchor.Pic.BlipFill.Blip.Embed != null && isEqual){
                        isEqual = false;
                    }
                }
            } catch(Exception e) {
                isEqual = false;
                throw e;
            }
            
            return isEqual;
        }


        /// <summary>
        ///Dispose - Method
        ///</summary>
        public void Dispose() {
            if(!_isDisposed) {
                // Children are disposed before the flag is set; a second call does nothing because
                // of the _isDisposed check.
                _from.Dispose();
                _to.Dispose();
                _pic.Dispose();
                
                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }
    }
}
