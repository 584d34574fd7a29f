// Stand-in for the FTDI D2XX wrapper (namespace FTD2XX_NET) and its native driver, which no
// registry serves: only the members that Patrol2Lcd and Form1 call. Its one device is the
// stand-in reader (StandInReader.cs), listed while PATROL_READER names its file.
using System;

namespace FTD2XX_NET
{
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK,
            FT_DEVICE_NOT_FOUND,
            FT_DEVICE_NOT_OPENED,
            FT_IO_ERROR
        }

        public class FT_DEVICE_INFO_NODE
        {
            /// <summary>
            /// The real node class also has Flags, Type, ID, LocId and ftHandle fields; this one
            /// has only these two.
            /// </summary>
            public string Description;
            public string SerialNumber;
        }

        private StandInReader _device;

        public bool IsOpen
        {
            get { return _device != null; }
        }

        public FT_STATUS GetNumberOfDevices(ref uint devcount)
        {
            devcount = StandInReader.Connected == null ? 0u : 1u;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS GetDeviceList(FT_DEVICE_INFO_NODE[] devicelist)
        {
            StandInReader reader = StandInReader.Connected;
            if (reader != null && devicelist.Length > 0)
            {
                devicelist[0] = new FT_DEVICE_INFO_NODE();
                devicelist[0].Description = "Stand-in reader";
                devicelist[0].SerialNumber = reader.Serial;
            }
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS OpenBySerialNumber(string serialnumber)
        {
            StandInReader reader = StandInReader.Connected;
            if (reader == null || reader.Serial != serialnumber)
                return FT_STATUS.FT_DEVICE_NOT_FOUND;
            if (IsOpen || !reader.Attach())
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            _device = reader;
            return FT_STATUS.FT_OK;
        }

        // The stand-in answers each request at once, so there is nothing to wait for.
        public FT_STATUS SetTimeouts(uint ReadTimeout, uint WriteTimeout)
        {
            return IsOpen ? FT_STATUS.FT_OK : FT_STATUS.FT_DEVICE_NOT_OPENED;
        }

        public FT_STATUS Write(byte[] dataBuffer, int numBytesToWrite, ref uint numBytesWritten)
        {
            if (!IsOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            _device.Receive(dataBuffer, numBytesToWrite);
            numBytesWritten = (uint)numBytesToWrite;
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Read(byte[] dataBuffer, uint numBytesToRead, ref uint numBytesRead)
        {
            if (!IsOpen)
                return FT_STATUS.FT_DEVICE_NOT_OPENED;
            // Returns at once with whatever the reader has ready, whereas the real Read waits up
            // to the read timeout for the full count.
            numBytesRead = (uint)_device.Send(dataBuffer, (int)numBytesToRead);
            return FT_STATUS.FT_OK;
        }

        public FT_STATUS Close()
        {
            if (IsOpen)
            {
                _device.Detach();
                _device = null;
            }
            return FT_STATUS.FT_OK;
        }
    }
}
