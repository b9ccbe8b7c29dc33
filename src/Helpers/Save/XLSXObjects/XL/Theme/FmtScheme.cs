/*
 * Builds the theme's format scheme from four style lists that the constructor creates empty and
 * Create fills with a fixed set of default fill, line, effect and background styles. Create runs
 * one private builder per list, and each builder appends entries and then sets them by index.
 * Because of this, the lists must start empty and Create should run once: a second call appends
 * more entries, re-edits the first ones and adds extra stops to the existing gradients. Most color
 * modifiers are switched on through their Specified flags, since SchemeClr leaves tint, shade and
 * satMod out of the XML by default.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MireRex.Library.Spread.Helpers.Save.XLSXObjects.XL.Theme
{
    ///<remarks/>
    public class FmtScheme : IDisposable
    {
        bool _isDisposed = false;
        string _name = "Office";
        FillStyleLst _fillStyleLst = null;
        LnStyleLst _lnStyleLst = null;
        EffectStyleLst _effectStyleLst = null;
        /// <summary>
        /// Serialized as bgFillStyleLst but reuses the FillStyleLst type, so background fills and
        /// normal fills have the same structure.
        /// </summary>
        FillStyleLst _bgFillStyleLst = null;

        public FmtScheme()
        {
            _fillStyleLst = new FillStyleLst();
            _lnStyleLst = new LnStyleLst();
            _effectStyleLst = new EffectStyleLst();
            // All four lists exist from construction, so the builders and the serializer can index
            // into them without null checks.
            _bgFillStyleLst = new FillStyleLst();
        }

        /// <remarks/>
        [XmlAttribute("name")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <remarks/>
        [XmlElement("fillStyleLst", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public FillStyleLst FillStyleLst
        {
            get
            {
                return _fillStyleLst;
            }
            set
            {
                _fillStyleLst = value;
            }
        }

        /// <remarks/>
        [XmlElement("lnStyleLst", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public LnStyleLst LnStyleLst
        {
            get
            {
                return _lnStyleLst;
            }
            set
            {
                _lnStyleLst = value;
            }
        }

        /// <remarks/>
        [XmlElement("effectStyleLst", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public EffectStyleLst EffectStyleLst
        {
            get
            {
                return _effectStyleLst;
            }
            set
            {
                _effectStyleLst = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("bgFillStyleLst", Namespace = "http://schemas.openxmlformats.org/drawingml/2006/main")]
        public FillStyleLst BgFillStyleLst
        {
            get
            {
                return _bgFillStyleLst;
            }
            set
            {
                _bgFillStyleLst = value;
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

        /// <summary>
        /// The order of the four builders does not matter, since each touches only its own list;
        /// each one fills whatever object its field holds, so replacing a list through a setter
        /// before Create changes which object gets filled.
        /// </summary>
        internal void Create()
        {
            CreateFillStyleLst();

            CreateLnStyleLst();

            CreateEffectStyleLst();

            CreateBgFillStyleLst();
        }


        public void Dispose()
        {
            if (!_isDisposed)
            {
                // Disposes the lists with no null check, so none of the four may have been set to
                // null.
                _fillStyleLst.Dispose();
                _lnStyleLst.Dispose();
                _effectStyleLst.Dispose();
                _bgFillStyleLst.Dispose();

                GC.SuppressFinalize(this);

                _isDisposed = true;
            }
        }

        private void CreateFillStyleLst()
        {
            // One solid fill using SchemeClr's default val of phClr; its three flags already
            // default to false and are cleared again here, so it serializes with no modifiers.
            _fillStyleLst.SolidFill.Add(new FmtSchemeSolidFill());
            _fillStyleLst.SolidFill[0].SchemeClr.TINTSpecified = false;
            _fillStyleLst.SolidFill[0].SchemeClr.SatModSpecified = false;
            _fillStyleLst.SolidFill[0].SchemeClr.ShadeSpecified = false;

            _fillStyleLst.GradFill.Add(new FmtSchemeGradFill());
            // Three stops must exist before the indexed assignments below; DrawingML positions are
            // in thousandths of a percent, so 0, 35000 and 100000 place them at the start, at 35%
            // and at the end.
            _fillStyleLst.GradFill[0].GsLst.Gs.AddRange(new FmtSchemeGradFillGs[3] { new FmtSchemeGradFillGs(), new FmtSchemeGradFillGs(), new FmtSchemeGradFillGs() });

            _fillStyleLst.GradFill[0].GsLst.Gs[0].Position = 0;
            // Each modifier needs both its Value and its Specified flag, because a value set
            // without the flag is not written.
            _fillStyleLst.GradFill[0].GsLst.Gs[0].SchemeClr.TINT.Value = "50000";
            _fillStyleLst.GradFill[0].GsLst.Gs[0].SchemeClr.TINTSpecified = true;
            _fillStyleLst.GradFill[0].GsLst.Gs[0].SchemeClr.SatMod.Value = "300000";
            _fillStyleLst.GradFill[0].GsLst.Gs[0].SchemeClr.SatModSpecified = true;

            _fillStyleLst.GradFill[0].GsLst.Gs[1].Position = 35000;
            _fillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.TINT.Value = "37000";
            _fillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.TINTSpecified = true;
            _fillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.SatMod.Value = "300000";
            _fillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.SatModSpecified = true;

            _fillStyleLst.GradFill[0].GsLst.Gs[2].Position = 100000;
            _fillStyleLst.GradFill[0].GsLst.Gs[2].SchemeClr.TINT.Value = "15000";
            _fillStyleLst.GradFill[0].GsLst.Gs[2].SchemeClr.TINTSpecified = true;
            _fillStyleLst.GradFill[0].GsLst.Gs[2].SchemeClr.SatMod.Value = "350000";
            _fillStyleLst.GradFill[0].GsLst.Gs[2].SchemeClr.SatModSpecified = true;

            // LinSpecified turns on the linear element; Ang is in 60000ths of a degree, so
            // 16200000 / 60000 = 270 degrees.
            _fillStyleLst.GradFill[0].LinSpecified = true;
            _fillStyleLst.GradFill[0].Lin.Ang = 16200000;
            // Scaled is 1 here and 0 on the second gradient, which is the only difference between
            // their lin settings.
            _fillStyleLst.GradFill[0].Lin.Scaled = 1;

            _fillStyleLst.GradFill.Add(new FmtSchemeGradFill());
            _fillStyleLst.GradFill[1].GsLst.Gs.AddRange(new FmtSchemeGradFillGs[3] { new FmtSchemeGradFillGs(), new FmtSchemeGradFillGs(), new FmtSchemeGradFillGs() });

            _fillStyleLst.GradFill[1].GsLst.Gs[0].Position = 0;
            // The second gradient darkens its color with shade instead of lightening it with tint;
            // its stops sit at 0, 80% and 100%.
            _fillStyleLst.GradFill[1].GsLst.Gs[0].SchemeClr.Shade.Value = "51000";
            _fillStyleLst.GradFill[1].GsLst.Gs[0].SchemeClr.ShadeSpecified = true;
            _fillStyleLst.GradFill[1].GsLst.Gs[0].SchemeClr.SatMod.Value = "130000";
            _fillStyleLst.GradFill[1].GsLst.Gs[0].SchemeClr.SatModSpecified = true;

            _fillStyleLst.GradFill[1].GsLst.Gs[1].Position = 80000;
            _fillStyleLst.GradFill[1].GsLst.Gs[1].SchemeClr.Shade.Value = "93000";
            _fillStyleLst.GradFill[1].GsLst.Gs[1].SchemeClr.ShadeSpecified = true;
            _fillStyleLst.GradFill[1].GsLst.Gs[1].SchemeClr.SatMod.Value = "130000";
            _fillStyleLst.GradFill[1].GsLst.Gs[1].SchemeClr.SatModSpecified = true;

            _fillStyleLst.GradFill[1].GsLst.Gs[2].Position = 100000;
            _fillStyleLst.GradFill[1].GsLst.Gs[2].SchemeClr.Shade.Value = "94000";
            _fillStyleLst.GradFill[1].GsLst.Gs[2].SchemeClr.ShadeSpecified = true;
            _fillStyleLst.GradFill[1].GsLst.Gs[2].SchemeClr.SatMod.Value = "135000";
            _fillStyleLst.GradFill[1].GsLst.Gs[2].SchemeClr.SatModSpecified = true;

            _fillStyleLst.GradFill[1].LinSpecified = true;
            _fillStyleLst.GradFill[1].Lin.Ang = 16200000;
            _fillStyleLst.GradFill[1].Lin.Scaled = 0;
        }

        private void CreateLnStyleLst()
        {
            _lnStyleLst.Ln.Add(new LnStyleLstLn());
            // Line widths are in EMUs at 12700 per point, so 9525 is 0.75 pt, 25400 is 2 pt and
            // 38100 is 3 pt.
            _lnStyleLst.Ln[0].W = 9525;
            _lnStyleLst.Ln[0].SolidFill.SchemeClr.Shade.Value = "95000";
            _lnStyleLst.Ln[0].SolidFill.SchemeClr.ShadeSpecified = true;
            _lnStyleLst.Ln[0].SolidFill.SchemeClr.SatMod.Value = "105000";
            _lnStyleLst.Ln[0].SolidFill.SchemeClr.SatModSpecified = true;

            // The second and third lines set only W and leave everything else at the LnStyleLstLn
            // defaults.
            _lnStyleLst.Ln.Add(new LnStyleLstLn());
            _lnStyleLst.Ln[1].W = 25400;

            _lnStyleLst.Ln.Add(new LnStyleLstLn());
            _lnStyleLst.Ln[2].W = 38100;
        }

        private void CreateEffectStyleLst()
        {
            _effectStyleLst.EffectStyle.Add(new EffectStyle());
            // Each effect style gets one outer shadow added before it is indexed; the first
            // differs from the others in Dist and alpha, the second and third share shadow values,
            // and only the third adds 3-D settings.
            _effectStyleLst.EffectStyle[0].EffectLst.OuterShdw.Add(new OuterShdw());
            _effectStyleLst.EffectStyle[0].EffectLst.OuterShdw[0].BlurRad = 40000;
            _effectStyleLst.EffectStyle[0].EffectLst.OuterShdw[0].Dist = 20000;
            // Dir is in 60000ths of a degree, so 5400000 is 90 degrees.
            _effectStyleLst.EffectStyle[0].EffectLst.OuterShdw[0].Dir = 5400000;
            _effectStyleLst.EffectStyle[0].EffectLst.OuterShdw[0].RotWithShape = 0;
            // SrgbClr.Value is a hex RGB string; Alpha is in thousandths of a percent, so 38000
            // means 38% opacity.
            _effectStyleLst.EffectStyle[0].EffectLst.OuterShdw[0].SrgbClr.Value = "000000";
            _effectStyleLst.EffectStyle[0].EffectLst.OuterShdw[0].SrgbClr.Alpha.Value = "38000";
            // Both 3-D parts are switched off, so only the effect list is written for the first
            // two styles.
            _effectStyleLst.EffectStyle[0].Scene3dSpecified = false;
            _effectStyleLst.EffectStyle[0].Sp3dSpecified = false;

            _effectStyleLst.EffectStyle.Add(new EffectStyle());
            _effectStyleLst.EffectStyle[1].EffectLst.OuterShdw.Add(new OuterShdw());
            _effectStyleLst.EffectStyle[1].EffectLst.OuterShdw[0].BlurRad = 40000;
            _effectStyleLst.EffectStyle[1].EffectLst.OuterShdw[0].Dist = 23000;
            _effectStyleLst.EffectStyle[1].EffectLst.OuterShdw[0].Dir = 5400000;
            _effectStyleLst.EffectStyle[1].EffectLst.OuterShdw[0].RotWithShape = 0;
            _effectStyleLst.EffectStyle[1].EffectLst.OuterShdw[0].SrgbClr.Value = "000000";
            _effectStyleLst.EffectStyle[1].EffectLst.OuterShdw[0].SrgbClr.Alpha.Value = "35000";
            _effectStyleLst.EffectStyle[1].Scene3dSpecified = false;
            _effectStyleLst.EffectStyle[1].Sp3dSpecified = false;

            _effectStyleLst.EffectStyle.Add(new EffectStyle());
            _effectStyleLst.EffectStyle[2].EffectLst.OuterShdw.Add(new OuterShdw());
            _effectStyleLst.EffectStyle[2].EffectLst.OuterShdw[0].BlurRad = 40000;
            _effectStyleLst.EffectStyle[2].EffectLst.OuterShdw[0].Dist = 23000;
            _effectStyleLst.EffectStyle[2].EffectLst.OuterShdw[0].Dir = 5400000;
            _effectStyleLst.EffectStyle[2].EffectLst.OuterShdw[0].RotWithShape = 0;
            _effectStyleLst.EffectStyle[2].EffectLst.OuterShdw[0].SrgbClr.Value = "000000";
            _effectStyleLst.EffectStyle[2].EffectLst.OuterShdw[0].SrgbClr.Alpha.Value = "35000";
            // The third style is the only one whose scene3d and sp3d are written; its flags are
            // set after the values, which works because only their state at serialization time
            // matters.
            _effectStyleLst.EffectStyle[2].Scene3d.Camera.Prst = "orthographicFront";
            _effectStyleLst.EffectStyle[2].Scene3d.Camera.Rot.Lat = 0;
            _effectStyleLst.EffectStyle[2].Scene3d.Camera.Rot.Lon = 0;
            _effectStyleLst.EffectStyle[2].Scene3d.Camera.Rot.Rev = 0;
            _effectStyleLst.EffectStyle[2].Scene3d.LightRig.Rig = "threePt";
            _effectStyleLst.EffectStyle[2].Scene3d.LightRig.Dir = "t";
            _effectStyleLst.EffectStyle[2].Scene3d.LightRig.Rot.Lat = 0;
            _effectStyleLst.EffectStyle[2].Scene3d.LightRig.Rot.Lon = 0;
            // Rev of 1200000 in 60000ths of a degree is 20 degrees.
            _effectStyleLst.EffectStyle[2].Scene3d.LightRig.Rot.Rev = 1200000;
            _effectStyleLst.EffectStyle[2].Scene3dSpecified = true;
            // Bevel width and height are in EMUs, so 63500 is 5 pt and 25400 is 2 pt.
            _effectStyleLst.EffectStyle[2].Sp3d.BevelT.W = 63500;
            _effectStyleLst.EffectStyle[2].Sp3d.BevelT.H = 25400;
            _effectStyleLst.EffectStyle[2].Sp3dSpecified = true;
        }

        private void CreateBgFillStyleLst()
        {
            _bgFillStyleLst.SolidFill.Add(new FmtSchemeSolidFill());
            // Set explicitly to phClr, the same value as SchemeClr's default.
            _bgFillStyleLst.SolidFill[0].SchemeClr.Value = "phClr";

            _bgFillStyleLst.GradFill.Add(new FmtSchemeGradFill());
            // Both background gradients set RotWithShape to 1, while the normal-fill gradients
            // leave it at the FmtSchemeGradFill default.
            _bgFillStyleLst.GradFill[0].RotWithShape = 1;
            _bgFillStyleLst.GradFill[0].GsLst.Gs.AddRange(new FmtSchemeGradFillGs[3] { new FmtSchemeGradFillGs(), new FmtSchemeGradFillGs(), new FmtSchemeGradFillGs() });

            _bgFillStyleLst.GradFill[0].GsLst.Gs[0].Position = 0;
            _bgFillStyleLst.GradFill[0].GsLst.Gs[0].SchemeClr.Value = "phClr";
            _bgFillStyleLst.GradFill[0].GsLst.Gs[0].SchemeClr.TINT.Value = "40000";
            _bgFillStyleLst.GradFill[0].GsLst.Gs[0].SchemeClr.TINTSpecified = true;
            _bgFillStyleLst.GradFill[0].GsLst.Gs[0].SchemeClr.SatMod.Value = "350000";
            _bgFillStyleLst.GradFill[0].GsLst.Gs[0].SchemeClr.SatModSpecified = true;

            // The middle stop at 40% carries tint, shade and satMod together.
            _bgFillStyleLst.GradFill[0].GsLst.Gs[1].Position = 40000;
            _bgFillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.Value = "phClr";
            _bgFillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.TINT.Value = "45000";
            _bgFillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.TINTSpecified = true;
            _bgFillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.Shade.Value = "99000";
            _bgFillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.ShadeSpecified = true;
            _bgFillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.SatMod.Value = "350000";
            _bgFillStyleLst.GradFill[0].GsLst.Gs[1].SchemeClr.SatModSpecified = true;

            _bgFillStyleLst.GradFill[0].GsLst.Gs[2].Position = 100000;
            _bgFillStyleLst.GradFill[0].GsLst.Gs[2].SchemeClr.Value = "phClr";
            _bgFillStyleLst.GradFill[0].GsLst.Gs[2].SchemeClr.Shade.Value = "20000";
            _bgFillStyleLst.GradFill[0].GsLst.Gs[2].SchemeClr.ShadeSpecified = true;
            _bgFillStyleLst.GradFill[0].GsLst.Gs[2].SchemeClr.SatMod.Value = "255000";
            _bgFillStyleLst.GradFill[0].GsLst.Gs[2].SchemeClr.SatModSpecified = true;

            // These are path gradients: LinSpecified is cleared and PathSpecified is set, so a
            // circle path is written instead of a linear direction.
            _bgFillStyleLst.GradFill[0].LinSpecified = false;
            _bgFillStyleLst.GradFill[0].Path.Path = "circle";
            // FillToRect values are insets in thousandths of a percent, so L and R of 50000 put
            // the focus at the horizontal center, while T and B here fall outside the 0 to 100000
            // range.
            _bgFillStyleLst.GradFill[0].Path.FillToRect.L = 50000;
            _bgFillStyleLst.GradFill[0].Path.FillToRect.T = -80000;
            _bgFillStyleLst.GradFill[0].Path.FillToRect.R = 50000;
            _bgFillStyleLst.GradFill[0].Path.FillToRect.B = 180000;
            _bgFillStyleLst.GradFill[0].PathSpecified = true;

            _bgFillStyleLst.GradFill.Add(new FmtSchemeGradFill());
            _bgFillStyleLst.GradFill[1].RotWithShape = 1;
            // Unlike the other gradients this one has two stops, so only indexes 0 and 1 are valid
            // below.
            _bgFillStyleLst.GradFill[1].GsLst.Gs.AddRange(new FmtSchemeGradFillGs[2] { new FmtSchemeGradFillGs(), new FmtSchemeGradFillGs() });

            _bgFillStyleLst.GradFill[1].GsLst.Gs[0].Position = 0;
            _bgFillStyleLst.GradFill[1].GsLst.Gs[0].SchemeClr.Value = "phClr";
            _bgFillStyleLst.GradFill[1].GsLst.Gs[0].SchemeClr.TINT.Value = "80000";
            _bgFillStyleLst.GradFill[1].GsLst.Gs[0].SchemeClr.TINTSpecified = true;
            _bgFillStyleLst.GradFill[1].GsLst.Gs[0].SchemeClr.SatMod.Value = "300000";
            _bgFillStyleLst.GradFill[1].GsLst.Gs[0].SchemeClr.SatModSpecified = true;

            _bgFillStyleLst.GradFill[1].GsLst.Gs[1].Position = 100000;
            _bgFillStyleLst.GradFill[1].GsLst.Gs[1].SchemeClr.Value = "phClr";
            _bgFillStyleLst.GradFill[1].GsLst.Gs[1].SchemeClr.Shade.Value = "30000";
            _bgFillStyleLst.GradFill[1].GsLst.Gs[1].SchemeClr.ShadeSpecified = true;
            _bgFillStyleLst.GradFill[1].GsLst.Gs[1].SchemeClr.SatMod.Value = "200000";
            _bgFillStyleLst.GradFill[1].GsLst.Gs[1].SchemeClr.SatModSpecified = true;

            _bgFillStyleLst.GradFill[1].LinSpecified = false;
            _bgFillStyleLst.GradFill[1].Path.Path = "circle";
            // All four insets at 50000 shrink the focus rectangle to the shape's center point.
            _bgFillStyleLst.GradFill[1].Path.FillToRect.L = 50000;
            _bgFillStyleLst.GradFill[1].Path.FillToRect.T = 50000;
            _bgFillStyleLst.GradFill[1].Path.FillToRect.R = 50000;
            _bgFillStyleLst.GradFill[1].Path.FillToRect.B = 50000;
            _bgFillStyleLst.GradFill[1].PathSpecified = true;
        }
    }
}
