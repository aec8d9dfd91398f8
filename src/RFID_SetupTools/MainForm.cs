/*
 * Finds a reader attached over USB and connects to it either as a HID device or as a virtual
 * serial port, then edits its 8-byte configuration block through the form's controls.
 * DetectAndConnectUsbDevice walks WMI's USB device list and, by vendor and product ID, calls
 * Connect_HID_RFID_Reader or Connect_VCP_RFID_Reader; each sets CurrentInterfaceMode and then
 * calls ReadMsrConfigurationData, which fills MSR_ConfigArray. ParseMsrConfigurationData copies
 * that array into the controls, and btnWriteConfiguration_Click packs the controls back into it
 * before WriteMsrConfigurationData sends it. pBufIn, pBufOut and the serial receive counters are
 * shared between the send, receive and timeout handlers, and serial replies are waited for by
 * pumping messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Threading;
using System.Management;

namespace RFID_SetupTools
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Only ApplicationVersion is used in the form title below.
        /// </summary>
        internal const uint ApplicationRevision = 409;

        internal const string ApplicationVersion = "1.5.1";

        /// <summary>
        /// Vendor and product IDs are compared as 4-digit lowercase hex, for example 0x0D3A becomes
        /// "0d3a", against the WMI device ID and the HID device path.
        /// </summary>
        internal const uint CALDANEX_VID = 0x0D3A;
        internal const uint HID_PID = 0x0F10;							/* USB HID Class */
        internal const uint VCP_PID = 0x0FA0;							/* USB RS232 Class */

        /// <summary>
        /// Held in CurrentInterfaceMode; ReadMsrConfigurationData and WriteMsrConfigurationData
        /// choose their transport from it, and with NONE they return false.
        /// </summary>
        internal const uint INTERFACE_MODE_NONE = 0;
        internal const uint INTERFACE_MODE_HID = 1;
        internal const uint INTERFACE_MODE_VCP = 2;

        internal const uint OPEN_EXISTING = 3;
        internal const uint GENERIC_READ = 0x80000000;
        internal const uint GENERIC_WRITE = 0x40000000;
        internal const uint FILE_SHARE_READ = 0x00000001;
        internal const uint FILE_SHARE_WRITE = 0x00000002;

        /// <summary>
        /// The read and write report constants share values across the keyboard and reader names.
        /// </summary>
        internal const uint USBKBD_READ_REPORT = 0x44;               /* HID Device -> Host  support */
        internal const uint USBMSR_READ_REPORT = 0x44;               /* HID Device -> Host  support */
        internal const uint USBKBD_WRITE_REPORT = 0x45;              /* HID Host -> Device  not support */
        internal const uint USBMSR_WRITE_REPORT = 0x45;              /* HID Host -> Device  not support */
        internal const uint USB_EP_LEN = 64;
        /// <summary>
        /// Sizes both pBufIn and pBufOut, so every HID feature report and every serial frame built
        /// here fits in these 25 bytes.
        /// </summary>
        internal const uint HID_LEN = USB_EP_LEN - 39;               /* 25 bytes */

        internal const int INVALID_HANDLE_VALUE = -1;
        internal const int DIGCF_PRESENT = 0x00000002;
        internal const int DIGCF_DEVICEINTERFACE = 0x00000010;

        /// <summary>
        /// Index 1 holds flags, 2 the UID digit count, 4 and 5 the leading and ending characters,
        /// and 7 the firmware byte; 0, 3 and 6 are not edited by this form and go back to the
        /// reader as they were read.
        /// </summary>
        internal const int BYTE_MSR_CONFIG_LENGTH = 8;

        /// <summary>
        /// Sent as the command byte: at index 1 of a HID report (after report ID 0) or at index 0
        /// of a serial frame.
        /// </summary>
        internal const byte USBMSR_WriteConfiguration = 0xB2;
        internal const byte USBMSR_ReadConfiguration = 0xB3;

        /// <summary>
        /// Bit masks within MSR_ConfigArray[1]; ParseMsrConfigurationData tests them and
        /// btnWriteConfiguration_Click rebuilds the byte from them.
        /// </summary>
        internal const byte USBMSR_Flag_DisabledUID_UltraLight = 0x01;
        internal const byte USBMSR_Flag_OnlyS50CardUID = 0x02;
        internal const byte USBMSR_Flag_ForceTAB = 0x10;
        internal const byte USBMSR_Flag_ForceCR = 0x20;
        internal const byte USBMSR_Flag_Leading_Code = 0x04;
        internal const byte USBMSR_Flag_Ending_Code = 0x08;



        /// <summary>
        /// Shown while the USB search runs in MainForm_Load and hidden once it ends.
        /// </summary>
        private SearchingDeviceForm SearchingDeviceDialog = new SearchingDeviceForm();
        /// <summary>
        /// Created anew for each matching serial device in DetectAndConnectUsbDevice; stays null
        /// while no such device has been found.
        /// </summary>
        private SerialPort ConnectedComPort = null;
        /// <summary>
        /// INVALID_HANDLE_VALUE means no HID device is open; Connect_HID_RFID_Reader sets it and
        /// MainForm_FormClosing closes it.
        /// </summary>
        private IntPtr HandlePortHID = (IntPtr)INVALID_HANDLE_VALUE;
        /// <summary>
        /// Filled by ReadMsrConfigurationData, shown by ParseMsrConfigurationData, changed by
        /// btnWriteConfiguration_Click and sent by WriteMsrConfigurationData.
        /// </summary>
        private byte[] MSR_ConfigArray = new byte[BYTE_MSR_CONFIG_LENGTH];
        /// <summary>
        /// Receives HID feature reports and collects serial bytes; RS232ReceiveBufferLength is the
        /// write position for serial data.
        /// </summary>
        private byte[] pBufIn = new byte[HID_LEN];
        private byte[] pBufOut = new byte[HID_LEN];
        private uint CurrentInterfaceMode = INTERFACE_MODE_NONE;
        /// <summary>
        /// Number of pBufOut bytes that port_DataSend writes; both callers set it to 16.
        /// </summary>
        private int RS232SendBufferLength = 0;
        private int RS232ReceiveBufferLength = 0;
        /// <summary>
        /// Set by CheckDataReceived once a full configuration reply has arrived;
        /// ReadMsrConfigurationData polls it.
        /// </summary>
        private Boolean IsReceivedSerialData = false;
        /// <summary>
        /// Set by timer2_Tick so the serial wait loop in ReadMsrConfigurationData can give up.
        /// </summary>
        private Boolean IsReceivedTimeout = false;
   
        
        /////////////////////////////////////////////////
        [DllImport("kernel32.dll")]
        static extern int CloseHandle(IntPtr hObject);

        /// <summary>
        /// Opens the HID device path found through SetupAPI, giving the handle used by the
        /// feature-report calls.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr CreateFile(String lpFileName,
                                        uint dwDesiredAccess,
                                        uint dwShareMode,
                                        IntPtr lpSecurityAttributes,
                                        uint dwCreationDisposition,
                                        uint dwFlagsAndAttributes,
                                        IntPtr hTemplateFile);

        /// <summary>
        /// Returns the HID interface class GUID, used to list every present HID interface.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        static extern void HidD_GetHidGuid(ref Guid GUID);

        /// <summary>
        /// Sends a feature report; the buffer's first byte is the report ID, which is 0 here.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        static extern bool HidD_SetFeature(IntPtr HidDeviceObject,
                                           Byte[] ReportBuffer,
                                           uint ReportBufferLength);

        /// <summary>
        /// Reads a feature report into the buffer, with the report ID again at index 0.
        /// </summary>
        [DllImport("hid.dll", SetLastError = true)]
        static extern bool HidD_GetFeature(IntPtr HidDeviceObject,
                                           Byte[] lpReportBuffer,
                                           uint ReportBufferLength);
                
        /// <summary>
        /// Builds the list of devices exposing the given interface class; DIGCF_PRESENT limits it
        /// to attached devices.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto)]
        static extern IntPtr SetupDiGetClassDevs(ref Guid ClassGuid,
                                                 uint Enumerator,
                                                 IntPtr hwndParent,
                                                 uint Flags);
        /// <summary>
        /// Returns the interface at MemberIndex and false once the index runs past the end, which
        /// ends the search loop.
        /// </summary>
        [DllImport("setupapi.dll")]
        static extern Boolean SetupDiEnumDeviceInterfaces(IntPtr DeviceInfoSet,
                                                          IntPtr DeviceInfoData,
                                                          ref Guid InterfaceClassGuid,
                                                          uint MemberIndex,
                                                          ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData);

        /// <summary>
        /// Called twice per interface: first with no buffer to learn the size, then with a buffer
        /// to get the device path.
        /// </summary>
        [DllImport("setupapi.dll", CharSet = CharSet.Auto)]
        static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr DeviceInfoSet,
                                                           ref SP_DEVICE_INTERFACE_DATA DeviceInterfaceData,
                                                           IntPtr DeviceInterfaceDetailData,
                                                           uint DeviceInterfaceDetailDataSize,
                                                           ref int RequiredSize,
                                                           IntPtr DeviceInfoData);

        /// <summary>
        /// Frees the list from SetupDiGetClassDevs; Connect_HID_RFID_Reader calls it after its
        /// loop.
        /// </summary>
        [DllImport("setupapi.dll")]
        static extern bool SetupDiDestroyDeviceInfoList(IntPtr DeviceInfoSet);
        
        /// <summary>
        /// With Pack = 1 the marshalled size is 4 + 16 + 4 + 4 = 28 bytes; the native structure's
        /// last field is pointer-sized, so cbSize is adjusted on 64-bit.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct SP_DEVICE_INTERFACE_DATA
        {
            public uint cbSize;
            public Guid InterfaceClassGuid;
            public uint Flags;
            public uint Reserved;
        }

        /// <summary>
        /// Sets the version in the title; the firmware label is completed by
        /// ParseMsrConfigurationData after a read.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            this.Text = "Caldanex RFID Setup Tool - " + ApplicationVersion;
            lblDeviceFirmware.Text = "Device Firmware: ";
            // Turns off the debugger check for control access from threads other than the UI
            // thread.
            CheckForIllegalCrossThreadCalls = false;
            
        }

        /// <summary>
        /// Runs the whole connect-and-read sequence before the user can act, with the form disabled
        /// so no clicks arrive while messages are pumped.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Boolean bResult;
            string MyMessage;
            Enabled = false;

            SearchingDeviceDialog.Show();
            // Pumps messages briefly so the search dialog paints before the WMI query blocks the
            // UI thread.
            MyDelay(50);

            // Finding specificed USB device and open it, read configation data
            bResult = DetectAndConnectUsbDevice();
            SearchingDeviceDialog.Hide();

            // A reply counts as valid only when its first byte is 0x46 and the firmware byte is at
            // least 0x20; otherwise the form closes, and FormClosed then ends the process.
            if (!bResult || MSR_ConfigArray[0] != 0x46 || MSR_ConfigArray[7] < 0x20)
            {
                MyMessage = "Connect to Caldanex RFID Reader : Failed!!";
                MessageBox.Show(MyMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                Enabled = true; // Mono's Windows Forms does not close a disabled form
                Close();
            }
            else
            {
                // Runs while the form is still disabled, so ReadDataMode_S50_CheckedChanged does
                // not clear the UltraLight box during loading.
                ParseMsrConfigurationData();

                Enabled = true;
                // The message names whichever transport actually holds an open connection.
                if (bResult && HandlePortHID != (IntPtr)INVALID_HANDLE_VALUE && CurrentInterfaceMode == INTERFACE_MODE_HID)
                {
                    MyMessage = "Successful: Connect to Caldanex RFID reader with USB HID Class.";
                    MessageBox.Show(MyMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else if (bResult && ConnectedComPort != null && ConnectedComPort.IsOpen == true && CurrentInterfaceMode == INTERFACE_MODE_VCP)
                {
                    MyMessage = "Successful: Connect to Caldanex RFID reader with USB Virtual Serial Port (" + ConnectedComPort.PortName + ").";
                    MessageBox.Show(MyMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
            }
        }

        /// <summary>
        /// Writes Value into the first Length elements; Length must not exceed the array's size.
        /// </summary>
        private void memset(byte[] Array1, byte Value, uint Length)
        {
            uint i;

            for (i = 0; i < Length; i++)
            {
                Array1[i] = Value;
            }

        }

        /// <summary>
        /// Waits by polling the clock while calling Application.DoEvents, so serial callbacks,
        /// timer ticks and clicks can all run inside this call.
        /// </summary>
        private void MyDelay(int delay_milliseconds)
        {
            DateTime Time_1 = DateTime.Now;
            while ((DateTime.Now - Time_1).TotalMilliseconds < delay_milliseconds)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Returns true as soon as one device connects and its configuration read succeeds; later
        /// devices are not tried.
        /// </summary>
        private Boolean DetectAndConnectUsbDevice()
        {
            string com_port_name, port_name, MyDeviceID;
            String[] SplitDeviceID;

            Boolean bResult = false;

            // Win32_USBControllerDevice links each USB controller to a dependent device; the
            // second query reads that dependent's PnP entry.
            ManagementScope theScope = new ManagementScope("root\\CIMV2");
            theScope.Options.EnablePrivileges = true;

            string theQuery = "Select * From Win32_USBControllerDevice";
            ObjectQuery query = new ObjectQuery(theQuery);
            ManagementObjectSearcher moSearcher = new ManagementObjectSearcher(theScope, query);

            foreach (ManagementObject obj in moSearcher.Get())
            {
                // The Dependent value is an object path whose key ends in a quoted DeviceID.
                MyDeviceID = obj["Dependent"].ToString();

                // Double quotes become single quotes so the text after '=' can be placed straight
                // into the WQL WHERE clause as a string literal.
                MyDeviceID = MyDeviceID.Replace("\"", "'");

                String[] words = MyDeviceID.Split('=');
                MyDeviceID = words[1];


                string theQuery1 = "Select * From Win32_PnPEntity Where DeviceID =" + MyDeviceID;
                ManagementObjectSearcher moSearcher1 = new ManagementObjectSearcher(theQuery1);

                // Any exception, such as a device ID with no second segment or one too short for
                // the Substring calls, skips only that entity.
                foreach (ManagementObject obj1 in moSearcher1.Get())
                {
                    try
                    {
                        MyDeviceID = obj1["DeviceID"].ToString();
                        // For a device ID like "USB\VID_0D3A&PID_0F10\...", segment 1 is
                        // "VID_0D3A&PID_0F10", so Substring(4, 4) gives "0D3A" and Substring(13,
                        // 4) gives "0F10".
                        SplitDeviceID = MyDeviceID.Split('\\');

                        if (SplitDeviceID[1].Contains("&"))
                        {
                            if (SplitDeviceID[1].Substring(4, 4).ToLowerInvariant() == CALDANEX_VID.ToString("x4").ToLowerInvariant() &&
                                SplitDeviceID[1].Substring(13, 4).ToLowerInvariant() == HID_PID.ToString("x4").ToLowerInvariant())
                            {
                                bResult = Connect_HID_RFID_Reader();
                                if (bResult) break;
                            }

                            else if (SplitDeviceID[1].Substring(4, 4).ToLowerInvariant() == CALDANEX_VID.ToString("x4").ToLowerInvariant() &&
                                SplitDeviceID[1].Substring(13, 4).ToLowerInvariant() == VCP_PID.ToString("x4").ToLowerInvariant())
                            {
                                // The port name is cut from the caption: "USB Serial Device
                                // (COM5)" becomes "COM5)" after the last "COM", then "COM5" once
                                // ")" and spaces are removed.
                                port_name = obj1["Caption"].ToString();
                                if (port_name.Contains("COM"))
                                {
                                    com_port_name = port_name.Substring(port_name.LastIndexOf("COM")).Replace(")", "").Replace(" ", "");

                                    // The receive handler must be attached before the port opens,
                                    // because the configuration read waits on data that only this
                                    // handler delivers.
                                    ConnectedComPort = new SerialPort();
                                    ConnectedComPort.DataReceived += new SerialDataReceivedEventHandler(port_DataReceived);

                                    bResult = Connect_VCP_RFID_Reader(com_port_name);
                                    if (bResult) break;
                                }
                            }
                        }
                    }
                    catch (Exception) { };
                }
                // Leaves the outer loop too; the inner break only exits the PnP loop.
                if (bResult) { break; }
            }

            return bResult;
        }

        /// <summary>
        /// If a HID handle is already open, only the configuration is read again; otherwise each
        /// HID interface is checked by its path and the first that opens and answers a
        /// configuration read is kept.
        /// </summary>
        private Boolean Connect_HID_RFID_Reader()
        {
            Boolean bResult = false;

            if (HandlePortHID != (IntPtr)INVALID_HANDLE_VALUE)
            {
                return ReadMsrConfigurationData();
            }

            Guid HidGuidId = new Guid();
            HidD_GetHidGuid(ref HidGuidId);
            IntPtr HidDeviceInfoSet = SetupDiGetClassDevs(ref HidGuidId, 0, (IntPtr)0, DIGCF_PRESENT | DIGCF_DEVICEINTERFACE);

            // A failed SetupDiGetClassDevs returns INVALID_HANDLE_VALUE, and then nothing is
            // enumerated.
            if (HidDeviceInfoSet == (IntPtr)INVALID_HANDLE_VALUE)
            {
                return false;
            }

            // Get device specific HID PDO (Physical Device Object)
            SP_DEVICE_INTERFACE_DATA myDeviceInterfaceData = new SP_DEVICE_INTERFACE_DATA();
            IntPtr functionClassDeviceData = (IntPtr)0;

            for (uint MemberIndex = 0; ; MemberIndex++)
            {
                // cbSize must match the native structure: 28 bytes on 32-bit, and 28 + 4 = 32 on
                // 64-bit, where the last field is 8 bytes.
                myDeviceInterfaceData.cbSize = (UInt32)Marshal.SizeOf(myDeviceInterfaceData);
                if (IntPtr.Size == 8)
                { // for 64 bit operating systems
                    myDeviceInterfaceData.cbSize = myDeviceInterfaceData.cbSize + 4;
                }
                myDeviceInterfaceData.InterfaceClassGuid = System.Guid.Empty;
                myDeviceInterfaceData.Flags = 0;

                bResult = SetupDiEnumDeviceInterfaces(HidDeviceInfoSet, (IntPtr)0, ref HidGuidId, MemberIndex, ref myDeviceInterfaceData);

                if (bResult == false)
                {
                    break;
                }

                MyDelay(20);


                Int32 bufferSize = 0;
                // This first call has no buffer and fails on purpose; it only reports the size
                // needed in bufferSize.
                bResult = SetupDiGetDeviceInterfaceDetail(HidDeviceInfoSet,
                                                            ref myDeviceInterfaceData,
                                                            (IntPtr)0,
                                                            0,
                                                            ref bufferSize,
                                                            (IntPtr)0);

                if (bufferSize <= 0) { continue; }
                functionClassDeviceData = Marshal.AllocHGlobal(bufferSize);

                // Write out the size (Windows XP's SetupDiGetDeviceInterfaceDetail method doesn't work without it)
                if (IntPtr.Size == 8)
                { // for 64 bit operating systems
                    // The detail structure's cbSize differs from the allocated size: with a 2-byte
                    // system character size this writes 8 on 64-bit and 6 on 32-bit.
                    Marshal.WriteInt32(functionClassDeviceData, (6 + Marshal.SystemDefaultCharSize)); // 8 bytes
                }
                else
                { // for 32 bit systems
                    Marshal.WriteInt32(functionClassDeviceData, (4 + Marshal.SystemDefaultCharSize));
                }

                // Fill DevicePath
                bResult = SetupDiGetDeviceInterfaceDetail(HidDeviceInfoSet,
                                                           ref myDeviceInterfaceData,
                                                           functionClassDeviceData,
                                                           (UInt32)bufferSize,
                                                           ref bufferSize,
                                                           (IntPtr)0);

                // The device path follows the 4-byte cbSize field, so it is read from offset 4.
                if (bResult == false) { continue; }

                // Get the String containing the devicePath
                IntPtr pDevicePathName = new IntPtr(functionClassDeviceData.ToInt64() + 4);
                string DevicePathName = Marshal.PtrToStringAuto(pDevicePathName);

                // Release allocated memory

                Marshal.FreeHGlobal(functionClassDeviceData);

                // Builds the lowercase vendor and product token, e.g. "vid_0d3a&pid_0f10", to look
                // for inside the device path.
                string MySearchString = string.Format("vid_{0:x4}&pid_{1:x4}", CALDANEX_VID, HID_PID);

                // Check for matching DevicePath
                if (DevicePathName.IndexOf(MySearchString) <= 0) { continue; }

                // Open file on the device
                HandlePortHID = CreateFile(DevicePathName, 0, FILE_SHARE_READ | FILE_SHARE_WRITE, (IntPtr)0, OPEN_EXISTING, 0, (IntPtr)0);

                // CurrentInterfaceMode is set before the read because ReadMsrConfigurationData
                // chooses its transport from it.
                if (HandlePortHID == (IntPtr)INVALID_HANDLE_VALUE) { continue; }

                CurrentInterfaceMode = INTERFACE_MODE_HID;

                bResult = ReadMsrConfigurationData();
                if (bResult)
                {
                    break;
                }
                // A device that opens but does not answer the configuration read is closed and the
                // search moves on to the next interface.
                CloseHandle(HandlePortHID);
                HandlePortHID = (IntPtr)INVALID_HANDLE_VALUE;
                CurrentInterfaceMode = INTERFACE_MODE_NONE;
            }

            SetupDiDestroyDeviceInfoList(HidDeviceInfoSet);
            if (HandlePortHID == (IntPtr)INVALID_HANDLE_VALUE)
            {
                return (false);
            }
            return (true);
        }

        /// <summary>
        /// Opens the port at 9600 baud, 8 data bits, no parity and one stop bit, then checks that a
        /// reader answers; on any failure the mode is reset and the port closed.
        /// </summary>
        private Boolean Connect_VCP_RFID_Reader(string PortName)
        {
            ConnectedComPort.BaudRate = 9600;
            ConnectedComPort.DataBits = 8;
            ConnectedComPort.StopBits = StopBits.One;
            ConnectedComPort.Parity = Parity.None;
            ConnectedComPort.PortName = PortName;

            Boolean bResult = true;
            try
            {
                ConnectedComPort.Open();
            }
            catch (Exception)
            {
                bResult = false;
            }

            if (bResult)
            {
                // The mode must be VCP before the read, or ReadMsrConfigurationData takes no
                // branch and returns false.
                CurrentInterfaceMode = INTERFACE_MODE_VCP;
                
                bResult = ReadMsrConfigurationData();
            }
            if (bResult == false)
            {
                CurrentInterfaceMode = INTERFACE_MODE_NONE;

                if (ConnectedComPort.IsOpen == true)
                {
                    ConnectedComPort.Close();                    
                }
            }

            return bResult;
        }

        /// <summary>
        /// Counters and flags are cleared before writing, so only bytes that arrive after this send
        /// count towards the reply.
        /// </summary>
        private void port_DataSend()
        {
            if (ConnectedComPort.IsOpen == false) { return; }

            RS232ReceiveBufferLength = 0;
            IsReceivedSerialData = false;
            IsReceivedTimeout = false;
            ConnectedComPort.Write(pBufOut, 0, RS232SendBufferLength);
        }

        /// <summary>
        /// Runs on a serial-port worker thread; it reads everything waiting and then merges it into
        /// pBufIn on the UI thread.
        /// </summary>
        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (ConnectedComPort.IsOpen == false) { return; }

            int ReceiveLength = ConnectedComPort.BytesToRead;
            byte[] RS232_bytes = new byte[ReceiveLength];
            ConnectedComPort.Read(RS232_bytes, 0, ReceiveLength);

            // The buffer, its length and the controls belong to the UI thread: hand the bytes over to it
            BeginInvoke(new MethodInvoker(delegate
            {
                // Appends at the current fill position, so a reply split over several events is
                // put back together in order.
                RS232_bytes.CopyTo(pBufIn, RS232ReceiveBufferLength);
                RS232ReceiveBufferLength = RS232ReceiveBufferLength + ReceiveLength;
                CheckDataReceived();
            }));
        }

        /// <summary>
        /// On the Reader Test tab (index 2) received bytes are echoed as text into the test box; on
        /// other tabs they are held until at least 8 bytes, one configuration block, have arrived.
        /// </summary>
        private void CheckDataReceived()
        {
            string MyMessage;
            uint i;

            if (tabControl1.SelectedIndex == 2)
            {
                MyMessage = string.Empty;
                for (i = 0; i < RS232ReceiveBufferLength; i++)
                {
                    // Each byte becomes one character by its numeric value, so bytes typed by the
                    // reader show up as the matching text.
                    MyMessage = MyMessage + ((char)pBufIn[i]).ToString();
                }

                // Clearing the count starts the next batch at pBufIn[0].
                RS232ReceiveBufferLength = 0;
                tbxTestingInput.Text = tbxTestingInput.Text + MyMessage;
            }

            else if (RS232ReceiveBufferLength >= BYTE_MSR_CONFIG_LENGTH)
            {
                IsReceivedSerialData = true;
                // The bytes stay in pBufIn; ReadMsrConfigurationData copies the first 8 once it
                // sees the flag.
                RS232ReceiveBufferLength = 0;
            }
        }

        /// <summary>
        /// Asks the reader for its configuration over the current transport and copies 8 bytes into
        /// MSR_ConfigArray; returns false when no link is open or no answer comes.
        /// </summary>
        private Boolean ReadMsrConfigurationData()
        {
            Boolean bResult = false;
            uint i;

            if (CurrentInterfaceMode == INTERFACE_MODE_HID)
            {
                if (HandlePortHID == (IntPtr)INVALID_HANDLE_VALUE) { return bResult; }

                memset(pBufOut, 0, HID_LEN);
                pBufOut[0] = 0x00;
                // Index 0 is the HID report ID and index 1 the command; the rest of the 25-byte
                // report stays zero.
                pBufOut[1] = USBMSR_ReadConfiguration;

                bResult = HidD_SetFeature(HandlePortHID, pBufOut, HID_LEN);
                if (bResult == false) { return bResult; }

                memset(pBufIn, 0, HID_LEN);

                bResult = HidD_GetFeature(HandlePortHID, pBufIn, HID_LEN);

                if (bResult)
                {
                    for (i = 0; i < BYTE_MSR_CONFIG_LENGTH; i++)
                    {
                        // The reply's report ID is at pBufIn[0], so configuration bytes 0 to 7
                        // come from pBufIn[1] to pBufIn[8].
                        MSR_ConfigArray[i] = pBufIn[i + 1];
                    }
                }
            }
            else if (CurrentInterfaceMode == INTERFACE_MODE_VCP)
            {
                if (ConnectedComPort.IsOpen == false) { return bResult; }

                memset(pBufOut, 0, HID_LEN);
                // Serial frames carry no report ID, so the command starts at index 0; 16 bytes are
                // sent, the tail being zeros from memset.
                pBufOut[0] = USBMSR_ReadConfiguration;
                pBufOut[1] = (byte)'F'; // request device report firmware version
                RS232SendBufferLength = 16;
                port_DataSend();

                // timer2 fires after 500 ms and sets IsReceivedTimeout; MyDelay pumps messages so
                // both the receive callback and the tick can run inside this loop.
                timer2.Enabled = true;
                while (IsReceivedSerialData == false)
                {
                    MyDelay(10);
                    if (IsReceivedTimeout == true) { break; }
                }

                if (IsReceivedSerialData == true)
                {
                    timer2.Enabled = false;
                    // On the serial link the reply has no report ID, so the configuration is
                    // pBufIn[0] to pBufIn[7].
                    Array.Copy(pBufIn, 0, MSR_ConfigArray, 0, BYTE_MSR_CONFIG_LENGTH);
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }

            return bResult;
        }
        
        /// <summary>
        /// Sends MSR_ConfigArray with the write command; on the serial link true means only that
        /// the 16 bytes were written, since no reply is awaited.
        /// </summary>
        private Boolean WriteMsrConfigurationData()
        {
            Boolean bResult = false;
            uint i;

            if (CurrentInterfaceMode == INTERFACE_MODE_HID)
            {
                if (HandlePortHID == (IntPtr)INVALID_HANDLE_VALUE) { return bResult; }

                memset(pBufOut, 0, HID_LEN);
                // Index 0 stays 0 as the report ID; configuration bytes go to indexes 2 to 9.
                pBufOut[1] = USBMSR_WriteConfiguration;
                for (i = 0; i < BYTE_MSR_CONFIG_LENGTH; i++)
                {
                    pBufOut[i + 2] = MSR_ConfigArray[i];
                }

                bResult = HidD_SetFeature(HandlePortHID, pBufOut, HID_LEN);
            }
            else if (CurrentInterfaceMode == INTERFACE_MODE_VCP)
            {
                if (ConnectedComPort.IsOpen == false) { return bResult; }

                memset(pBufOut, 0, HID_LEN);
                // Serial layout: command at index 0, configuration at indexes 1 to 8.
                pBufOut[0] = USBMSR_WriteConfiguration;

                for (i = 0; i < BYTE_MSR_CONFIG_LENGTH; i++)
                {
                    pBufOut[i+1] = MSR_ConfigArray[i];
                }

                RS232SendBufferLength = 16;
                port_DataSend();

                bResult = true;
            }
            
            return bResult;
        }

        /// <summary>
        /// Resets every control to a default first, then overrides it from the flag, digit and
        /// firmware bytes, so settings not flagged in the data keep their defaults.
        /// </summary>
        private void ParseMsrConfigurationData()
        {
            char MyASCII;
            uint version_number;
            // The firmware byte is split into nibbles for the label: for example 0x21 shows as
            // "2.1".
            version_number = (byte)((MSR_ConfigArray[7] & 0xF0) >> 4);
            lblDeviceFirmware.Text = "Device Firmware: " + version_number.ToString() + "." + (MSR_ConfigArray[7] & 0x0F).ToString();

            chkEnabledUID_UltraLight.Checked = true;
            radioReadDataBlock_S50.Checked = true;
            comboForceCR_UltraLight.SelectedIndex = 0;
            comboForceCR_S50.SelectedIndex = 0;
            comboDigitsLength_S50.SelectedIndex = -1;
            comboDigitsLength_UltraLight.SelectedIndex = -1;

            ckb_Leading_code.Checked = false;
            ckb_Ending_code.Checked = false;
            // read leading and ending code ascii
            MyASCII = (char)MSR_ConfigArray[4];
            tbx_leading_code.Text = MyASCII.ToString();

            MyASCII = (char)MSR_ConfigArray[5];
            tbx_ending_code.Text = MyASCII.ToString();
            // leading and ending code supported firmware version check
            if (MSR_ConfigArray[7] > 38 || MSR_ConfigArray[7] > 82)
            {
                // The leading and ending code controls appear when byte 7 is above 38, e.g. 0x27
                // (39), and are hidden otherwise.
                ckb_Leading_code.Visible = true;
                tbx_leading_code.Visible = true;
                ckb_Ending_code.Visible = true;
                tbx_ending_code.Visible = true;
            }
            else
            {
                ckb_Leading_code.Visible = false;
                tbx_leading_code.Visible = false;
                ckb_Ending_code.Visible = false;
                tbx_ending_code.Visible = false;
            }

            // Flag bits taken from byte 1; for example 0x22 selects "Read UID Only" (0x02) and
            // termination Enter (0x20).
            if ((MSR_ConfigArray[1] & USBMSR_Flag_DisabledUID_UltraLight) == USBMSR_Flag_DisabledUID_UltraLight)
            {
                chkEnabledUID_UltraLight.Checked = false;
            }

            if ((MSR_ConfigArray[1] & USBMSR_Flag_OnlyS50CardUID) == USBMSR_Flag_OnlyS50CardUID)
            {
                radioReadUID_S50.Checked = true;
            }
            if ((MSR_ConfigArray[1] & USBMSR_Flag_Leading_Code) == USBMSR_Flag_Leading_Code)
            {
                ckb_Leading_code.Checked = true;
            }
            if ((MSR_ConfigArray[1] & USBMSR_Flag_Ending_Code) == USBMSR_Flag_Ending_Code)
            {
                ckb_Ending_code.Checked = true;
            }
            // Digit counts 4 to 16 select the matching combo entry by text; 0 selects "Free"; any
            // other value leaves both combos blank from the reset above.
            if (MSR_ConfigArray[2] >= 04 && MSR_ConfigArray[2] <= 16)
            {
                comboDigitsLength_S50.Text = MSR_ConfigArray[2].ToString();
                comboDigitsLength_UltraLight.Text = MSR_ConfigArray[2].ToString();
            }
            else if (MSR_ConfigArray[2] == 00)
            {
                comboDigitsLength_S50.SelectedIndex = 0;
                comboDigitsLength_UltraLight.SelectedIndex = 0;
            }

            // If both the CR and TAB bits are set, Enter is shown because the CR test comes first.
            if ((MSR_ConfigArray[1] & USBMSR_Flag_ForceCR) == USBMSR_Flag_ForceCR)
            {
                comboForceCR_S50.SelectedIndex = 1;
                comboForceCR_UltraLight.SelectedIndex = 1;
            }
            else if ((MSR_ConfigArray[1] & USBMSR_Flag_ForceTAB) == USBMSR_Flag_ForceTAB)
            {
                comboForceCR_S50.SelectedIndex = 2;
                comboForceCR_UltraLight.SelectedIndex = 2;
            }

            // Called directly because setting Checked to a value it already had raises no event,
            // and the enabled states still need updating.
            ReadDataMode_S50_CheckedChanged(null, null);
            chkEnabledUID_UltraLight_CheckedChanged(null, null);
        }

        /// <summary>
        /// Digit length only applies to UID reading; choosing block data disables it and, once the
        /// form is enabled, also clears UltraLight UID reading.
        /// </summary>
        private void ReadDataMode_S50_CheckedChanged(object sender, EventArgs e)
        {
            if (radioReadDataBlock_S50.Checked == true)
            {
                comboDigitsLength_S50.Enabled = false;
                if (Enabled == true)
                {
                    chkEnabledUID_UltraLight.Checked = false;
                }
            }
            else if (radioReadUID_S50.Checked == true)
            {
                comboDigitsLength_S50.Enabled = true;
            }
        }

        
        /// <summary>
        /// The S50 and UltraLight combos mirror each other; assigning an index that is already
        /// selected raises no event, so the two handlers do not loop.
        /// </summary>
        private void comboDigitsLength_S50_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboDigitsLength_UltraLight.SelectedIndex = comboDigitsLength_S50.SelectedIndex;
        }

        private void comboForceCR_S50_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboForceCR_UltraLight.SelectedIndex = comboForceCR_S50.SelectedIndex;
        }

        private void comboDigitsLength_UltraLight_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboDigitsLength_S50.SelectedIndex = comboDigitsLength_UltraLight.SelectedIndex;
        }

        private void comboForceCR_UltraLight_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboForceCR_S50.SelectedIndex = comboForceCR_UltraLight.SelectedIndex;
        }

        /// <summary>
        /// Rebuilds flag byte 1 from the controls, sets digit byte 2 and code bytes 4 and 5, then
        /// writes the block; bytes 0, 3 and 6 keep the values last read.
        /// </summary>
        private void btnWriteConfiguration_Click(object sender, EventArgs e)
        {
            Boolean bResult;
            byte Myflag = 0;

            if (chkEnabledUID_UltraLight.Checked == false)  
                Myflag |= USBMSR_Flag_DisabledUID_UltraLight;
            if (radioReadUID_S50.Checked == true)
                Myflag |= USBMSR_Flag_OnlyS50CardUID;

            // Termination index 1 (Enter) sets the CR bit and index 2 (TAB) the TAB bit; index 0
            // (None) sets neither.
            if (comboForceCR_S50.SelectedIndex == 1)
                Myflag |= USBMSR_Flag_ForceCR;
            else if (comboForceCR_S50.SelectedIndex == 2)
                Myflag |= USBMSR_Flag_ForceTAB;

            if (ckb_Leading_code.Checked == true)
                Myflag |= USBMSR_Flag_Leading_Code;
            if (ckb_Ending_code.Checked == true)
                Myflag |= USBMSR_Flag_Ending_Code;

            MSR_ConfigArray[1] = Myflag;

            // "Free" (index 0) stores 0; other entries store their own number, e.g. index 3 "6"
            // stores 6; with nothing selected (-1) byte 2 keeps its previous value.
            if (comboDigitsLength_S50.SelectedIndex == 0)
                MSR_ConfigArray[2] = 0x00;
            else if (comboDigitsLength_S50.SelectedIndex >= 1)
                MSR_ConfigArray[2] = byte.Parse(comboDigitsLength_S50.Text);



            // Each code must be at most one character; otherwise nothing is written and only the
            // warning is shown.
            if (tbx_leading_code.Text.Length > 1 | tbx_ending_code.Text.Length > 1)
            {
                MessageBox.Show("Leading/Ending code setting error", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
            else
            {
                char[] MyASCII = tbx_leading_code.Text.ToCharArray();
                // An empty box stores 0; otherwise the character's numeric value is stored.
                MSR_ConfigArray[4] = MyASCII.Length > 0 ? (byte)MyASCII[0] : (byte)0;
                char[] MyASCII2 = tbx_ending_code.Text.ToCharArray();
                MSR_ConfigArray[5] = MyASCII2.Length > 0 ? (byte)MyASCII2[0] : (byte)0;
                MSR_ConfigArray[7] = 0x00;
                // this program just want leadingg/ending code function 
                // so we write firmware verion = 00, but fw will NOT do anything
                bResult = WriteMsrConfigurationData();
                if (bResult == true)
                {
                    MessageBox.Show("Write Configuration to Caldanex RFID Reader : Successful!!", 
                                    "Information", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information, 
                                    MessageBoxDefaultButton.Button1);                    
                }
                else
                {
                    MessageBox.Show("Write Configuration to Caldanex RFID Reader : Failed!!", 
                                    "Warning", 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Warning, 
                                    MessageBoxDefaultButton.Button1);                   
                }
            }
        }

        private void btnExitApplication_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Releases whichever device link is open before the form goes away; errors on closing the
        /// serial port are ignored.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (HandlePortHID != (IntPtr)INVALID_HANDLE_VALUE)
            {
                CloseHandle(HandlePortHID);
                HandlePortHID = (IntPtr)INVALID_HANDLE_VALUE;
            }
            if (ConnectedComPort != null && ConnectedComPort.IsOpen == true)
            {
                try
                {
                    ConnectedComPort.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Ends the whole process, including any thread still running, once the main form has
            // closed.
            Environment.Exit(Environment.ExitCode);
        }

        /// <summary>
        /// These MouseEnter handlers put help text in the card's read-only box, and
        /// ComponentMouseLeave clears it.
        /// </summary>
        private void radioReadDataBlock_S50_MouseEnter(object sender, EventArgs e)
        {
            tbxS50Card.Text = "Mifare S50 Card" + "\r\n";
            tbxS50Card.Text = tbxS50Card.Text + "Read Block Data: ";
            tbxS50Card.Text = tbxS50Card.Text + "Read all the block data. Please write data using RFID_CardWrite software and CC-1200 device." + "\r\n";
        }

        /// <summary>
        /// Shared by every control with hover help; it clears both help boxes, whichever card tab
        /// is shown.
        /// </summary>
        private void ComponentMouseLeave(object sender, EventArgs e)
        {
            tbxS50Card.Text = string.Empty;

            tbxUltraLightCard.Text = string.Empty;
        }

        private void radioReadUID_S50_MouseEnter(object sender, EventArgs e)
        {
            tbxS50Card.Text = "Mifare S50 Card" + "\r\n";
            tbxS50Card.Text = tbxS50Card.Text + "Read UID only: ";
            tbxS50Card.Text = tbxS50Card.Text + "Read Unique ID of the tag only." + "\r\n";
        }


        private void btnClearText_Click(object sender, EventArgs e)
        {
            tbxTestingInput.Text = string.Empty;
            tbxTestingInput.Focus();
        }

        /// <summary>
        /// Focuses the test box on the Reader Test tab so the reader's output can be typed straight
        /// into it.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex == 2)
            {
                tbxTestingInput.Focus();
            }
        }

        /// <summary>
        /// UltraLight digit length and termination can only be changed while UltraLight UID reading
        /// is on.
        /// </summary>
        private void chkEnabledUID_UltraLight_CheckedChanged(object sender, EventArgs e)
        {
            comboDigitsLength_UltraLight.Enabled = chkEnabledUID_UltraLight.Checked;
            comboForceCR_UltraLight.Enabled = chkEnabledUID_UltraLight.Checked;
        }

        private void chkEnabledUID_UltraLight_MouseEnter(object sender, EventArgs e)
        {
            tbxUltraLightCard.Text = "Mifare Ultra-Light" + "\r\n";
            tbxUltraLightCard.Text = tbxUltraLightCard.Text + "Read UID only: Read Unique ID of the tag only." + "\r\n";
            tbxUltraLightCard.Text = tbxUltraLightCard.Text + "Notice: If user want to support reading block data using Mifare" +
                                                               " Classic 1K cards with 7-bytes UID, this checked must set to disabled.";
        }

        private void comboDigitsLength_S50_MouseEnter(object sender, EventArgs e)
        {
            tbxS50Card.Text = "UID Data Length:" + "\r\n";
            tbxS50Card.Text = tbxS50Card.Text + "If setting to Free Digits, the output UID digits will automatically equal to manufacture tag UID digits." + "\r\n";
        }

        private void comboDigitsLength_UltraLight_MouseEnter(object sender, EventArgs e)
        {
            tbxUltraLightCard.Text = "UID Data Length:" + "\r\n";
            tbxUltraLightCard.Text = tbxUltraLightCard.Text + "If setting to Free Digits, the output UID digits will automatically equal to manufacture tag UID digits." + "\r\n";
        }

        /// <summary>
        /// Ends the serial wait in ReadMsrConfigurationData after the 500 ms interval; the warning
        /// appears only while the form is enabled, so none shows during loading.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            IsReceivedTimeout = true;
            if (this.Enabled == true)
            {
                string MyMessage;
                MyMessage = "Communication Timeout!!" + "\r\n";

                MessageBox.Show(MyMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }
    }
}
