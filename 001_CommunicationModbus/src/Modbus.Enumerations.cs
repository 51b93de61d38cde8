namespace Communication.Modbus
{
    /// <summary>
    /// Modbus function codes that the messages carry.
    /// </summary>
    public enum ModbusFunction : byte
    {
        ReadHoldingRegisters = 0x03,
        WriteMultipleRegisters = 0x10
    }

    /// <summary>
    /// Reasons a slave gives in an exception reply.
    /// </summary>
    public enum ModbusExceptionCode : byte
    {
        IllegalFunction = 0x01,
        IllegalDataAddress = 0x02,
        IllegalDataValue = 0x03,
        SlaveDeviceFailure = 0x04
    }

    /// <summary>
    /// Kinds of Modbus errors; 0xC0 plus the value gives the matching RemoteConnectionState.
    /// </summary>
    public enum ModbusCommunicationException
    {
        Generic = 0,
        ResponseError = 2,
        CRCMismatch = 3,
        Timeout = 4,
        InvalidResponse = 5,
        InvalidRequest = 6,
        NoConnection = 7
    }

    /// <summary>
    /// Reasons a request cannot be built.
    /// </summary>
    public enum InvalidRequestType
    {
        QuantityOutOfRange
    }
}
