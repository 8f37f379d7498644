/*
 * Describes one fixed-width instrument record. Length is always 24, which equals the sum of the
 * MaxLength widths of its fields: 1 + 4 + 6 + 3 + 8 + 1 + 1 = 24.
 */
using System.Xml.Serialization;

namespace Gartatia.Rebounder.Model
{
    public class InstrumentInfo
    {
        public int Length { get { return 24; } }
        [MaxLength(1)]
        public string QueryResult { set; get; }
        [MaxLength(4)]
        public int PartCount { set; get; }
        [MaxLength(6)]
        public string InstrumentModel { set; get; }
        [MaxLength(3)]
        public string SoftwareVersion { set; get; }
        [MaxLength(8)]
        public string SerialNumber { set; get; }
        [MaxLength(1)]
        public string Unknown { set; get; }
        [MaxLength(1)]
        public string Terminator { set; get; }

    }
}
