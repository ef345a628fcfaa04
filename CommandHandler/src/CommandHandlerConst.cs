namespace CommandHandler
{
    //Serial 
    public enum SerialRespError : int
    {
        /// <summary>
        /// None means no result has been recorded, which differs from OK, the success of a sent
        /// command.
        /// </summary>
        None = 0,
        OK = 1,                 //Command Send Success
        ERR = 2,                //Command Execute ERR
        TimeOut = 3,
        FormatError = 4,
        FrameDataSizeError = 5,
        FrameDataCRCError = 6,
        SerialPortOpenError = 7,    //Serial Port Open Error
        SerialPortCloseError = 8,   //Serial Port Close Error
        /// <summary>
        /// Raised when Open or Close is called again while the port is already in that state.
        /// </summary>
        SerialPortFunctionError = 9,    //Serial Port Open/Close duplicated Execute
        InputError = 10,        //input function error
        FileIoError = 11,       //from device file read or write error
        FileSizeOverError = 12, //memory size over (file io error)
    }

    /// <summary>
    /// Tells the file receive how to treat the payload: ASCII for text lists, Binary for raw log
    /// files.
    /// </summary>
    public enum TypeResp
    {
        None = 0,
        ASCII = 1,
        Binary = 2
    }
}
