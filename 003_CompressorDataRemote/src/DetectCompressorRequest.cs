namespace CompressorData.Remote
{
    public class DetectCompressorRequest : GenericServerMessage
    {
        /// <summary>
        /// Four fixed data bytes: a two-byte query address at 6-7, the baud-rate count at 8 and the
        /// slave-address count at 9. The lists follow from byte 10, a byte an entry, the slave
        /// addresses after the baud rates.
        /// </summary>
        public const int MININUM_DATA_SIZE = 4;
        public const int QUERYADDRESS_OFFSET = 6;
        public const int BAUDRATE_COUNT_OFFSET = 8;
        public const int SLAVEADDRESS_COUNT_OFFSET = 9;
        public const int CRITERIA_OFFSET = 10;

        public ushort QueryAddress { get; set; }

        public byte BaudRateCount { get; set; }

        public byte BaudRatesOffset
        {
            get
            {
                return DetectCompressorRequest.CRITERIA_OFFSET;
            }
        }

        public int[] BaudRates { get; set; }

        public byte SlaveAddressCount { get; set; }

        public byte SlaveAddressesOffset
        {
            get
            {
                return (byte)(BaudRatesOffset
                              + BaudRateCount);
            }
        }

        public byte[] SlaveAddresses { get; set; }
    }
}
