/*
 * Builds the colors element of the style sheet from ARGB strings gathered by the caller. AddColors
 * appends to the list held in MRUColors, which XmlSerializer writes as mruColors, and Dispose
 * later releases that object. Because the constructor creates MRUColors, AddColors can append at
 * once, as long as no caller has set the property to null.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Xml.Serialization;
	
#endregion

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Styles.Colors
{
    /// <summary>
    /// The colors element of the style sheet; it only carries the most-recently-used colours.
    /// </summary>
    public class Colors : IDisposable
    {
        #region Member Variables

        private bool _isDisposed = false;

        private MRUColors _mruColors = null;

        #endregion

        #region Construction

        public Colors()
        {
            _mruColors = new MRUColors();
        }

        #endregion

        #region Public Properties

        [XmlElement("mruColors")]
        public MRUColors MRUColors
        {
            get { return _mruColors; }
            set { _mruColors = value; }
        }// MRUColors

        [XmlIgnore]
        public bool IsDisposed
        {
            get { return _isDisposed; }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Adds each ARGB string (e.g. "FF0000FF") to the most-recently-used list, skipping null
        /// and empty strings and colours already in the list.
        /// </summary>
        internal void AddColors(List<string> RGBColors)
        {
            try
            {
                // A null list leaves the colours unchanged.
                if (RGBColors != null)
                {
                    foreach (string rgb in RGBColors)
                    {
                        // Duplicates are found by ordinal string equality, so case matters:
                        // "FF0000FF" and "ff0000ff" would both be added. Colours keep the order in
                        // which they first appeared.
                        if (!string.IsNullOrEmpty(rgb) && !_mruColors.Color.Exists(item => item.Value == rgb))
                        {
                            _mruColors.Color.Add(new Color() { Value = rgb });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                // The check allows for the MRUColors property having been set to null before
                // disposal.
                if (_mruColors != null)
                {
                    _mruColors.Dispose();
                }

                GC.ReRegisterForFinalize(this);

                _isDisposed = true;
            }
        }

        #endregion
    }// Colors
}
