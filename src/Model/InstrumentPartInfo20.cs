/*
 * Describes one fixed-width part record in which every property carries a MaxLength width. Header
 * values such as name, area count and date wrap backing fields inherited from InstrumentPartInfo,
 * and sixteen AreaInfo20 slots follow, ending with a one-character Terminator. The constructor
 * sets Length to the total of these widths, and ToList gathers the sixteen slots into the
 * inherited Areas list. Setting MeasureDateString also updates MeasureDate, so the text and the
 * date stay paired.
 */
using System.Collections.Generic;
using Gartatia.Util.Helper;

namespace Gartatia.Rebounder.Model
{
    public class InstrumentPartInfo20 : InstrumentPartInfo
    {
        public InstrumentPartInfo20()
            : base()
        {
            // 1359 is the sum of every MaxLength width declared below: 18 for the five header
            // fields, 144 for the three 48-wide arrays, 8 for the two 4-wide ints, 128 for the two
            // 64-wide blocks, 8 for the date, then 4, 16, 2, 1, 1 and 4 for the fields after it,
            // 1024 for the sixteen 64-wide areas and 1 for Terminator. Adding, removing or
            // resizing a field means updating this total.
            this.Length = 1359;
        }

        [MaxLength(5)]
        public string PartName
        {
            // Properties like this one are thin wrappers: reads and writes go straight to the
            // inherited field, with no trimming or padding to the declared width of 5.
            get { return PartNameField; }
            set { PartNameField = value; }
        }

        [MaxLength(3)]
        public int AreaCount
        {
            // AreaCount is stored as given and does not limit ToList, which always returns all
            // sixteen area slots.
            get { return AreaCountField; }
            set { AreaCountField = value; }
        }

        [MaxLength(3)]
        public int CurrentArea
        {
            get { return CurrentAreaField; }
            set { CurrentAreaField = value; }
        }



        [MaxLength(4)]
        public string CurrentPart
        {
            get { return CurrentPartField; }
            set { CurrentPartField = value; }
        }

        [MaxLength(3)]
        public string MortarType
        {
            get { return MortarTypeField; }
            set { MortarTypeField = value; }
        }

        [MaxLength(16 * 3, true)]
        public ArrayOf3Multiply16 PouringSurface
        {
            // The true flag appears only on properties whose type is a nested structure; the plain
            // string and int properties omit it.
            get { return PouringSurfaceField; }
            set { PouringSurfaceField = value; }
        }

        [MaxLength(16 * 3, true)]
        public ArrayOf3Multiply16 ImpactAngle
        {
            get { return ImpactAngleField; }
            set { ImpactAngleField = value; }
        }

        [MaxLength(16 * 3, true)]
        public ArrayOf3Multiply16 CarbonationDepth
        {
            get { return CarbonationDepthField; }
            set { CarbonationDepthField = value; }
        }

        [MaxLength(4)]
        public int CompressiveStrength
        {
            get { return CompressiveStrengthField; }
            set { CompressiveStrengthField = value; }
        }

        [MaxLength(4)]
        public int StandardDeviation
        {
            get { return StandardDeviationField; }
            set { StandardDeviationField = value; }
        }

        [MaxLength(64, true)]
        public AvgReboundOfAreaInfo AvgReboundOfArea
        {
            get { return AvgReboundOfAreaField; }
            set { AvgReboundOfAreaField = value; }
        }

        [MaxLength(64, true)]
        public ArrayOf4Multiply16 AvgStrengthOfArea
        {
            get { return AvgStrengthOfAreaField; }
            set { AvgStrengthOfAreaField = value; }
        }


        [MaxLength(8)]
        public string MeasureDateString
        {
            get { return MeasureDateStringField; }
            // Only this setter keeps MeasureDate in step, because it converts the new text with
            // the inherited ToDateTime on every assignment. Writing MeasureDateStringField
            // directly leaves MeasureDate unchanged.
            set { MeasureDateStringField = value; MeasureDate = ToDateTime(value); }
        }

        [MaxLength(4)]
        public int PresumeRebound
        {
            get { return PresumeReboundField; }
            set { PresumeReboundField = value; }
        }

        [MaxLength(16 * 1, true)]
        public ArrayOf1Multiply16 Pump
        {
            get { return PumpField; }
            set { PumpField = value; }
        }

        [MaxLength(2)]
        public int MeasureTimes
        {
            get { return MeasureTimesField; }
            set { MeasureTimesField = value; }
        }

        [MaxLength(1)]
        public string MeasureModel
        {
            get { return MeasureModelField; }
            set { MeasureModelField = value; }
        }

        [MaxLength(1)]
        public string Unknown2
        {
            get { return Unknown2Field; }
            set { Unknown2Field = value; }
        }

        [MaxLength(4)]
        public int LowerRebound
        {
            get { return LowerReboundField; }
            set { LowerReboundField = value; }
        }




        [MaxLength(64, true)]
        public AreaInfo20 Area1
        {
            // Unlike the header properties, the sixteen area properties are auto-properties with
            // no inherited backing field. They stay null until assigned, and each takes 64 of the
            // 1359 characters.
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area2
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area3
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area4
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area5
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area6
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area7
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area8
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area9
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area10
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area11
        {
            get;
            set;
        }

        [MaxLength(64, true)]

        public AreaInfo20 Area12
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area13
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area14
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area15
        {
            get;
            set;
        }

        [MaxLength(64, true)]
        public AreaInfo20 Area16
        {
            get;
            set;
        }


        [MaxLength(1)]
        public string Terminator
        {
            get { return TerminatorField; }
            set { TerminatorField = value; }
        }





        public override List<AreaInfo> ToList()
        {
            //注意这里对象不 是引用 ,不支持的话要改成data structure 的方式
            List<AreaInfo> list = new List<AreaInfo>();
            // The list holds whatever Area1 to Area16 reference at call time, nulls included, in
            // slot order, so index 0 is Area1 and index 15 is Area16.
            list.Add(Area1);
            list.Add(Area2);
            list.Add(Area3);
            list.Add(Area4);
            list.Add(Area5);
            list.Add(Area6);
            list.Add(Area7);
            list.Add(Area8);
            list.Add(Area9);
            list.Add(Area10);
            list.Add(Area11);
            list.Add(Area12);
            list.Add(Area13);
            list.Add(Area14);
            list.Add(Area15);
            list.Add(Area16);


            // Areas is replaced by a new list on every call, so assigning an AreaN property
            // afterwards is not reflected in Areas until ToList runs again.
            Areas = list;
            return list;
        }
    }
}
