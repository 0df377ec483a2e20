/*
 * Runs a card reader through the hosted axIS3801 control. The constructor lists devices, copies
 * the control's current settings into the form and subscribes to the CardDataChanged and
 * EncodeWaiting events. When card data changes, the handler fills the track and ATR boxes and
 * shows a numbered copy of any picture. With Binary Read checked, it then replaces the track text
 * with text decoded from raw bit replies. The setting controls write straight back to control
 * properties. The encode buttons either call a write method or send an ordered run of raw commands
 * through the shared pMCPBus block. Each encode sizes the progress bar to EncodeTimeout,
 * EncodeWaiting advances it, and it returns to 0 afterwards.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;

using IS380OCX;

namespace I380CSharpDemo
{
    public partial class I380CSharpDemo : Form
    {
        /// <summary>
        /// Command block reused by every raw command in this class. Each user re-initializes it
        /// with InitMcpBus, then sets the IDs, InBuffer with its length and a 4096-character
        /// OutBuffer before calling. Fields carry over between calls inside one handler, so each
        /// handler changes only the fields that differ from one call to the next.
        /// </summary>
        MCPBusType pMCPBus;

        /// <summary>
        /// Saved pictures are named prefix + counter + extension, so with the counter at 1 the copy
        /// is this prefix followed by "1.jpg", and the next copy uses "2.jpg".
        /// </summary>
        string m_strImgFileName = "c:\\MTIS380Img";
        string m_strImgExt = ".jpg";
        /// <summary>
        /// Rises after each successful copy, so earlier copies are not overwritten while the form
        /// stays open. It starts again at 1 on each run, and File.Copy then overwrites copies left
        /// by an earlier run.
        /// </summary>
        UInt16 m_nImgNum = 1;

        public I380CSharpDemo()
        {
            // The controls must exist before the device list and the settings below are written
            // into them.
            InitializeComponent();

            //enumerate devices
            EnumerateMCPDevices();
            // Prepares the shared command block once; the raw-command handlers call InitMcpBus
            // again before each use.
            axIS3801.InitMcpBus(ref pMCPBus);
            // The enum values are used directly as list positions. They must fall in 0..2 to match
            // the three items the designer adds to each box, or setting SelectedIndex throws.
            cboCoer.SelectedIndex = (int)(axIS3801.Coercivity);
            cboMSRReadDir.SelectedIndex = (int)(axIS3801.MSRReadDirManual);
            // An empty device list leaves SelectedItem null and the name empty.
            txtDeviceName.Text = Convert.ToString(cboDeviceName.SelectedItem);
            // LED colors are matched case by case rather than by position. Any other value leaves
            // the box with no selection, still showing its designer text.
            switch (axIS3801.LEDColor)
            {
                case LEDColorType.LEDColor_Off:
                    cboLEDColor.SelectedIndex = 0;
                    break;
                case LEDColorType.LEDColor_Red:
                    cboLEDColor.SelectedIndex = 1;
                    break;
                case LEDColorType.LEDColor_Green:
                    cboLEDColor.SelectedIndex = 2;
                    break;
            }

            // The picture box stays hidden until a card event delivers a picture.
            image1.Visible = false;

            // These match the three check boxes the designer creates checked, so the form and the
            // control start in the same state.
            axIS3801.AutoEjectEnable = true;
            axIS3801.AutoConsume = true;
            axIS3801.CardDataChangedEventEnabled = true;

            axIS3801.CardDataChanged += new EventHandler(axIS3801_CardDataChanged);

            short nBlink, nTimeout;
            // The current blink rate and timeout are shown so the Set buttons start from the
            // control's own values.
            nBlink = axIS3801.LEDBlinkRate;
            txtBlinkRate.Text = nBlink.ToString();
            nTimeout = axIS3801.EncodeTimeout;
            txtTimeOut.Text = nTimeout.ToString();
            // Each EncodeWaiting event advances the progress bar by one. The encode handlers set
            // its Maximum to EncodeTimeout before each write.
            axIS3801.EncodeWaiting += new EventHandler(axIS3801_EncodeWaiting);

            // An image left at the starting path is deleted before the control is given that path,
            // so a picture found there later comes from this session. TextChanged is attached
            // after the designer sets the default path, so it does not fire for it, and the
            // assignment below passes the path instead.
            if (File.Exists(txtImgFileName.Text))
            {
                File.Delete(txtImgFileName.Text);
            }

            axIS3801.PictureFileName = txtImgFileName.Text;
        }

        void axIS3801_EncodeWaiting(object sender, EventArgs e)
        {
            // Adds one per event; the encode handlers return Value to 0 once their write call
            // returns.
            progressBar1.Value = progressBar1.Value +1;
        }

        void axIS3801_CardDataChanged(object sender, EventArgs e)
        {
            // Forces an immediate repaint of the Clear button before the reads below.
            btnClear.Update();

            // GetTrack takes the track number by reference, so one variable holds 1, 2 and 3 in
            // turn.
            short nTrack = 1;
            txtTrack1.Text = axIS3801.GetTrack(ref nTrack);
            nTrack = 2;
            txtTrack2.Text = axIS3801.GetTrack(ref nTrack);
            nTrack = 3;
            txtTrack3.Text = axIS3801.GetTrack(ref nTrack);
            txtSmartCardATR.Text = axIS3801.SmartCardATR;

            // With no picture, an earlier image is hidden but stays loaded in the box.
            if (axIS3801.PictureAvailable)
            {
                try
                {
                    string fileName;
                    fileName = m_strImgFileName + m_nImgNum.ToString() + m_strImgExt;

                    // The control's picture is copied to a numbered file and the box loads the
                    // copy. Image.FromFile then holds the copy open, and the file at
                    // PictureFileName stays free for the next card. The counter rises only after
                    // the copy succeeds.
                    File.Copy(axIS3801.PictureFileName, fileName, true);
                    m_nImgNum++;

                    // Image.FromFile keeps the file open while the image is in use, so the image
                    // it replaces is disposed to release its file.
                    Image oldImage = image1.Image;
                    image1.Image = Image.FromFile(fileName);
                    if (oldImage != null)
                    {
                        oldImage.Dispose();
                    }
                    image1.Visible = true;
                }
                catch (Exception ex)
                {
                    // A failed copy or load is reported, and the image already in the box is left
                    // in place.
                    MessageBox.Show(ex.Message);
                }
            }
            else
            {
                image1.Visible = false;
            }

            // Binary Read overwrites the track text just set from GetTrack with text built from a
            // raw bit reply for each track.
            if (chkBinaryRead.Checked)
            {
                // A failed raw call leaves its reply as set here: three zero bytes, so its count
                // bound is 0 and the track decodes to empty text.
                string sRawTrack1 = new string(Chr(0), 3), sRawTrack2 = sRawTrack1, sRawTrack3 = sRawTrack1;
                string bitStr = string.Empty;
                string Track1 = string.Empty;
                string Track2 = string.Empty;
                string Track3 = string.Empty;

                byte tmpCount = 0x00;
                byte tmpChar = 0x00;
                Int32 nSlide = 0;
                Int32 rc = 0;

                // Each raw read sends the track number as a single InBuffer byte and takes its
                // reply from OutBuffer. Only those two fields change between the three calls.
                axIS3801.InitMcpBus(ref pMCPBus);


                pMCPBus.PropertyName = "";
                pMCPBus.PropertyType = 1;
                pMCPBus.ResponseLen = 0;
                pMCPBus.ApplicationID = 1;
                pMCPBus.CommandID = 255;
                pMCPBus.PropertyID = 0;

                // The 4096-character OutBuffer and its matching size give the call room for the
                // reply. It is refilled with spaces before each call, so every reply starts from a
                // fresh buffer.
                pMCPBus.OutBuffer = new string(' ', 4096);
                pMCPBus.OutBufferSize = 4096;

                char tmpBuffer;
                tmpBuffer = Chr(1);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                pMCPBus.InBufferLen = 1;

                // A nonzero result leaves sRawTrack1 as set above.
                rc = axIS3801.IS380_MCPCall(ref pMCPBus);
                if (rc == 0)
                {
                    sRawTrack1 = pMCPBus.OutBuffer;

                }

                pMCPBus.OutBuffer = new string(' ', 4096);
                tmpBuffer = Chr(2);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                pMCPBus.InBufferLen = 1;

                rc = axIS3801.IS380_MCPCall(ref pMCPBus);
                if (rc == 0)
                {
                    sRawTrack2 = pMCPBus.OutBuffer;

                }

                pMCPBus.OutBuffer = new string(' ', 4096);
                tmpBuffer = Chr(3);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                pMCPBus.InBufferLen = 1;

                rc = axIS3801.IS380_MCPCall(ref pMCPBus);
                if (rc == 0)
                {
                    sRawTrack3 = pMCPBus.OutBuffer;

                }

                Int32 byteValue;
                // Reply byte 1 bounds the expansion loop, and data bytes start at index 3. Masking
                // with 0xFF keeps only the low byte of the value Asc returns.
                tmpCount = (byte)((Asc(sRawTrack1[1]))
                    & 0xFF);

           
                bitStr = "";

                // Each data byte is expanded least significant bit first, so 0x3F adds "11111100".
                // With byte 1 equal to 6, track 1 expands bytes 3, 4 and 5 into 24 bits.
                for (int index1 = 3; index1 < tmpCount; index1++)
                {
                    byteValue = ((Asc(sRawTrack1[index1]))
                        & 0xFF);
                    for (int index = 0; index < 8; index++)
                    {
                        // (byte)Math.Pow(2, index) gives the masks 1, 2, 4 ... 128 for bit
                        // positions 0 to 7.
                        if ((byteValue & (byte)Math.Pow(2, index)) 
                            == (byte)Math.Pow(2, index))
                            bitStr = bitStr + "1";
                        else
                            bitStr = bitStr + "0";
                    }
                }
                
                // The first 1 bit marks where the characters start, so the zero bits before it are
                // skipped.
                for (int index = 0; index < bitStr.Length; index++)
                {
                    if (bitStr.Substring(index, 1) == "1")
                    {
                        nSlide = index;
                        break;
                    }
                }

                // Each group of eight bits forms one character, the first bit weighted 1 and the
                // last 128; ToInt turns '0' and '1' into 0 and 1. The bits "11111100" give
                // 1+2+4+8+16+32 = 63, which is '?'. The loop stops after adding it, so bits after
                // it are dropped.
                for (int index = nSlide; index < bitStr.Length; index = index + 8)
                {
                    tmpChar = (byte)(ToInt((bitStr[index])));

                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 1])) * 2));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 2])) * 4));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 3])) * 8));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 4])) * 16));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 5])) * 32));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 6])) * 64));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 7])) * 128));
                    Track1 = Track1 + Chr(tmpChar);
                    if (Chr(tmpChar) == '?') 
                        break ;
                }


                txtTrack1.Text = Track1;
                

                //TRACK 2

                tmpCount = (byte)((Asc(sRawTrack2[1]))
                    & 0xFF);
                int chkVal = (Asc(sRawTrack2[2])) & 0xFF;
                bitStr = "";
                // Tracks 2 and 3 stop one byte earlier than track 1. With byte 1 equal to 6, only
                // bytes 3 and 4 are expanded, giving 16 bits.
                for (int index1 = 3; index1 < tmpCount - 1; index1++)
                {
                    for (int index = 0; index < 8; index++)
                    {
                        byteValue = (Asc(sRawTrack2[index1]))
                            & 0xFF;
                        if ((byteValue & (byte)Math.Pow(2, index)) 
                            == (byte)Math.Pow(2, index))
                            bitStr = bitStr + "1";
                        else
                            bitStr = bitStr + "0";
                    }
                }
                //calc needed shift to get 1st bit to 0 pos
                for (int index = 0; index < bitStr.Length; index++)
                {
                    if (bitStr.Substring(index, 1) == "1")
                    {
                        nSlide = index;
                        break;
                    }
                }

                // Uses the same 8-bit grouping, weights and '?' stop as track 1.
                for (int index = nSlide; index < bitStr.Length; index = index + 8)
                {
                    tmpChar = (byte)(ToInt((bitStr[index])));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 1])) * 2));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 2])) * 4));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 3])) * 8));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 4])) * 16));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 5])) * 32));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 6])) * 64));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 7])) * 128));
                    Track2 = Track2 + Chr(tmpChar);
                    if (Chr(tmpChar) == '?') 
                        break ;
                }

                txtTrack2.Text = Track2;

                //TRACK 3

                tmpCount = (byte)((Asc(sRawTrack3[1]))
                    & 0xFF);
                chkVal = (Asc(sRawTrack3[2])) & 0xFF;
                bitStr = "";
                // Uses the same count bound as track 2, one byte short of track 1.
                for (int index1 = 3; index1 < tmpCount - 1; index1++)
                {
                    byteValue = (Asc(sRawTrack3[index1]))
                        & 0xFF;
                    for (int index = 0; index < 8; index++)
                    {
                        if ((byteValue & (byte)Math.Pow(2, index)) 
                            == (byte)Math.Pow(2, index))
                            bitStr = bitStr + "1";
                        else
                            bitStr = bitStr + "0";
                    }
                }
                for (int index = 0; index < bitStr.Length; index++)
                {
                    if (bitStr.Substring(index, 1) == "1")
                    {
                        nSlide = index;
                        break;
                    }
                }
                for (int index = nSlide; index < bitStr.Length; index = index + 8)
                {
                    tmpChar = (byte)(ToInt((bitStr[index])));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 1])) * 2));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 2])) * 4));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 3])) * 8));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 4])) * 16));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 5])) * 32));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 6])) * 64));
                    tmpChar = (byte)(tmpChar + (ToInt((bitStr[index + 7])) * 128));
                    Track3 = Track3 + Chr(tmpChar);

                    if (Chr(tmpChar) == '?')
                    {
                        break ;
                    }

                }

                txtTrack3.Text = Track3;

            }
        }

        /// <summary>
        /// Turns each pair of hex digits into one character, front to back: "4142" gives "AB", and
        /// empty input returns empty. A pair that is not hex makes Convert.ToUInt32 throw.
        /// Odd-length text leaves a single digit that Substring(0, 2) cannot take, so it throws.
        /// </summary>
        public string HexStringToASCII(string sHex)
        {
            string result = string.Empty;

            while (sHex.Length > 0)
            {
                result += Convert.ToChar(Convert.ToUInt32(sHex.Substring(0, 2),
                    16)).ToString();
                sHex = sHex.Substring(2, sHex.Length - 2);
            }

            return result;
        }

        public void EnumerateMCPDevices()
        {
            object deviceNames;
            
            // The control returns an object, and only an Array result is read. Any other result
            // leaves the list empty.
            deviceNames = axIS3801.EnumerateMCPDevices();

            if (deviceNames is Array)
            {
                Array names = (Array)deviceNames;
                // Items are taken from positions 1 through the upper bound. An array bounded 1..3
                // gives n = 3 and adds items 1, 2 and 3.
                Int32 n = names.GetUpperBound(0);

                for (Int32 index = 0; index < n; index++)
                {
                    cboDeviceName.Items.Add(names.GetValue(index + 1));
                }
            }

            // The first device is selected when there is one; with no reader attached the list
            // stays empty.
            if (cboDeviceName.Items.Count > 0)
            {
                cboDeviceName.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// '0' gives 0 and '1' gives 1. It is called only on the bit strings built in the card
        /// handler, which hold no other characters.
        /// </summary>
        public int ToInt(char c)
        {
            return c - 0x30;
        }

        private void btnOpenPort_Click(object sender, EventArgs e)
        {
            // Toggles the port. PortOpen is read back after each assignment, and the button text
            // changes only when the control reports the new state.
            if (axIS3801.PortOpen)
            {
                axIS3801.PortOpen = false;
                if (!axIS3801.PortOpen)
                {
                    btnOpenPort.Text = "Open Port";
                }
            }
            else
            {
                // The port opens on the name in the Device Name box, which the constructor fills
                // from the first listed device. Picking another entry in the device list does not
                // change this box.
                if (txtDeviceName.Text.Length > 0)
                {
                    axIS3801.DeviceName = txtDeviceName.Text;
                    axIS3801.PortOpen = true;
                    if (axIS3801.PortOpen)
                    {
                        txtDeviceModel.Text = axIS3801.DeviceModel;
                        btnOpenPort.Text = "Close Port";
                    }
                    else
                    {
                        // A failed open shows the control's error number and text, and the button
                        // keeps its Open Port label.
                        MessageBox.Show(axIS3801.LastErrorNum + " : " + axIS3801.LastErrorString);
                    }
                }
                else
                {
                    MessageBox.Show("Please enter Device Name in Device Name box.");
                }
            }
        }

        private void btnEjectCard_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from the control are reported instead of ending the application.
                axIS3801.EjectCard();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Codes below 128 are returned as they are. Higher codes go through the system default
        /// encoding: a one-byte result returns that byte, and a two-byte result returns the first
        /// byte shifted left 16 bits, OR'd with the second.
        /// </summary>
        public int Asc(char c)
        {
            int result = c;

            if (result >= 128)
            {
                byte[] buffer = new byte[2];
                if (Encoding.Default.GetBytes(new char[] { c }, 0, 1,
                    buffer, 0) == 1)
                {
                    result = buffer[0];
                }
                else
                {
                    result = (buffer[0] << 16) | buffer[1];
                }
            }

            return result;
        }

        /// <summary>
        /// Resets only the form's text boxes and hides the picture box. Saved picture copies and
        /// the image counter are left as they are.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            txtTrack1.Text = string.Empty;
            txtTrack2.Text = string.Empty;
            txtTrack3.Text = string.Empty;
            txtSmartCardATR.Text = string.Empty;
            image1.Visible = false;
        }

        private void btnDisplaySC_Click(object sender, EventArgs e)
        {
            MessageBox.Show(axIS3801.SmartCardData);
        }

        private void btnSaveSC_Click(object sender, EventArgs e)
        {
            // Both the card data and the image path are required. The control's result code and
            // last error text are shown whatever the result.
            if (txtSCToSave.Text.Length > 0 &&  txtImgFileName.Text.Length > 0)
            {
                Int16 retVal;
                retVal = axIS3801.SaveSmartCardData(txtImgFileName.Text, txtSCToSave.Text);
                MessageBox.Show("Result code: " + retVal.ToString() + " "
                    + axIS3801.LastErrorString);
            }
            else
            {
                MessageBox.Show("Requires Card Data and file name of image.");
            }
        }

        private void chkAutoEject_Click(object sender, EventArgs e)
        {
            // Click runs after the box has toggled, so Checked already holds the new state.
            axIS3801.AutoEjectEnable = chkAutoEject.Checked;
        }

        private void chkAutoConsume_Click(object sender, EventArgs e)
        {
            axIS3801.AutoConsume = chkAutoConsume.Checked;
        }

        /// <summary>
        /// Runs once the box passes validation as focus leaves it, and maps the item text to the
        /// read-direction enum. An item must be selected, because SelectedItem is dereferenced.
        /// </summary>
        private void cboMSRReadDir_Validated(object sender, EventArgs e)
        {
            string readDir = cboMSRReadDir.SelectedItem.ToString();

            switch (readDir)
            {
                case "READ_BOTH":
                    axIS3801.MSRReadDirManual = ReadDirection.READ_BOTH;
                    break;
                case "READ_FWD":
                    axIS3801.MSRReadDirManual = ReadDirection.READ_FWD;
                    break;
                case "READ_REV":
                    axIS3801.MSRReadDirManual = ReadDirection.READ_REV;
                    break;
            }
        }

        /// <summary>
        /// Runs while focus is leaving the box and never sets e.Cancel. It maps the item text to
        /// the LED enum the same way the read-direction box does, and needs an item selected.
        /// </summary>
        private void cboLEDColor_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string ledColor = cboLEDColor.SelectedItem.ToString();

            switch (ledColor)
            {
                case "LED_OFF":
                    axIS3801.LEDColor = LEDColorType.LEDColor_Off;
                    break;
                case "LED_RED":
                    axIS3801.LEDColor = LEDColorType.LEDColor_Red;
                    break;
                case "LED_GRN":
                    axIS3801.LEDColor = LEDColorType.LEDColor_Green;
                    break;
            }
        }

        private void btnSetBlinkRate_Click(object sender, EventArgs e)
        {
            // Empty text is ignored with no message.
            if (txtBlinkRate.Text.Length > 0)
            {
                try
                {
                    // The value shown is read back from the control after the assignment. A
                    // conversion failure goes to the catch and its message is shown.
                    axIS3801.LEDBlinkRate = Convert.ToInt16(txtBlinkRate.Text);
                    MessageBox.Show("Blink Rate: " + axIS3801.LEDBlinkRate.ToString());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void btnSetTimeout_Click(object sender, EventArgs e)
        {
            // Empty text is ignored with no message.
            if (txtTimeOut.Text.Length > 0)
            {
                // Convert.ToInt16 throws on non-numeric text or on values outside -32768..32767,
                // and its message is shown.
                try
                {
                    axIS3801.EncodeTimeout = Convert.ToInt16(txtTimeOut.Text);
                    MessageBox.Show("Encode Timeout: " + axIS3801.EncodeTimeout.ToString());
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Sends property settings for each track whose box has text, then writes all the text in
        /// one WriteMagStripe call.
        /// </summary>
        private void btnEncode_Click(object sender, EventArgs e)
        {
            string Code1, Code2, Code3;
            char tmpBuffer;

            bool bTrack1 = false, bTrack2 = false, bTrack3 = false;

            axIS3801.InitMcpBus(ref pMCPBus);

            pMCPBus.OutBuffer = new string(' ', 4096);
            pMCPBus.OutBufferSize = 4096;

            Code1 = txtTrack1.Text;
            Code2 = txtTrack2.Text;
            Code3 = txtTrack3.Text;

            // A track takes part only if its box has text. An empty box skips every setting for
            // that track.
            if (Code1.Length > 0)
            {
                bTrack1 = true;
            }

            if (Code2.Length > 0)
            {
                bTrack2 = true;
            }

            if (Code3.Length > 0)
            {
                bTrack3 = true;
            }

            // These stay fixed for all six settings below; only PropertyID and InBuffer change
            // from one to the next.
            pMCPBus.PropertyName = "";
            pMCPBus.PropertyType = 1;
            pMCPBus.ResponseLen = 0;
            pMCPBus.ResultCode = 0;
            pMCPBus.ApplicationID = 1;
            pMCPBus.CommandID = 1;

            int retVal = 0;

            if (bTrack1)
            {
                // Each setting is a four-byte InBuffer, one value byte followed by three zero
                // bytes, with InBufferLen set to 4.
                pMCPBus.PropertyID = 18;

                tmpBuffer = Chr(1);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                // Only positive results are reported, and the next setting is still sent after
                // one.
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString());
                }
            }

            if (bTrack2)
            {
                pMCPBus.PropertyID = 19;

                tmpBuffer = Chr(2);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString());
                }
            }

            if (bTrack3)
            {
                pMCPBus.PropertyID = 20;

                tmpBuffer = Chr(3);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString());
                }
            }

            // The second group of settings goes out only after the whole first group, again in
            // track order.
            if (bTrack1)
            {
                pMCPBus.PropertyID = 3;

                tmpBuffer = Chr(1);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString());
                }
            }

            if (bTrack2)
            {
                pMCPBus.PropertyID = 4;

                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString());
                }
            }

            if (bTrack3)
            {
                pMCPBus.PropertyID = 5;

                tmpBuffer = Chr(1);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString());
                }
            }

            // The bar is sized to EncodeTimeout before the write, so EncodeWaiting events can
            // advance it while the write runs.
            progressBar1.Maximum = axIS3801.EncodeTimeout;

            Int16 retCode;
            // The three texts are joined with nothing between them and sent in a single call.
            retCode = axIS3801.WriteMagStripe(Code1 + Code2 + Code3);

            // Value returns to 0 once the write returns, ready for the next encode.
            progressBar1.Value = 0;

            MessageBox.Show(retCode.ToString() + " " + axIS3801.LastErrorString);
        }

        /// <summary>
        /// ISO-8859-1 maps each byte 0..255 to the character with the same code, so Chr(0x3F) is
        /// '?' and Chr(0) is the NUL character.
        /// </summary>
        public static char Chr(byte src)
        {
            char[] chr;
            chr = Encoding.GetEncoding("iso-8859-1").GetChars(new byte[] { src });
            return chr[0];
        }

        private void btnEncode123_Click(object sender, EventArgs e)
        {
            string Code1, Code2, Code3;

            Code1 = txtTrack1.Text;
            Code2 = txtTrack2.Text;
            Code3 = txtTrack3.Text;

            progressBar1.Maximum = axIS3801.EncodeTimeout;

            Int16 retCode;
            // Unlike Encode, each track goes as its own argument, and no raw settings are sent
            // first.
            retCode = axIS3801.WriteMagStripe123(Code1, Code2, Code3);

            progressBar1.Value = 0;

            MessageBox.Show(retCode.ToString() + " " + axIS3801.LastErrorString);
        }

        private void btnSecureEncode_Click(object sender, EventArgs e)
        {
            string compareData = string.Empty;
            string Code1, Code2, Code3;

            // When the compare box is empty, nothing is sent and no message is shown.
            if (txtStringToCompare.Text.Length > 0)
            {
                compareData = txtStringToCompare.Text;

                Code1 = txtTrack1.Text;
                Code2 = txtTrack2.Text;
                Code3 = txtTrack3.Text;

                progressBar1.Maximum = axIS3801.EncodeTimeout;

                Int16 retCode;
                retCode = axIS3801.SecureWriteMagStripe(Code1 + Code2 + Code3,
                    compareData);
                
                progressBar1.Value = 0;

                MessageBox.Show(retCode.ToString() + " " + axIS3801.LastErrorString);
            }
        }

        /// <summary>
        /// Writes each non-empty track as raw bytes through a fixed sequence: two settings per
        /// track, one setup command, one data command per track, then a closing command while the
        /// progress bar runs.
        /// </summary>
        private void btnBinaryEncode_Click(object sender, EventArgs e)
        {
            string Code1, Code2, Code3;
            string ChrStr1 = string.Empty, ChrStr2 = string.Empty, ChrStr3 = string.Empty;
            Int32 retVal = 0;
            char tmpBuffer;

            bool bTrack1 = false, bTrack2 = false, bTrack3 = false;

            // Binary Read is cleared first, so the next card event shows the control's own track
            // text rather than raw decoding.
            chkBinaryRead.Checked = false;

            axIS3801.InitMcpBus(ref pMCPBus);

            pMCPBus.OutBuffer = new string(' ', 4096);
            pMCPBus.OutBufferSize = 4096;

            Code1 = txtTrack1.Text;
            Code2 = txtTrack2.Text;
            Code3 = txtTrack3.Text;

            if (Code1.Length > 0)
            {
                bTrack1 = true;
            }

            if (Code2.Length > 0)
            {
                bTrack2 = true;
            }

            if (Code3.Length > 0)
            {
                bTrack3 = true;
            }

            pMCPBus.PropertyName = string.Empty;
            pMCPBus.PropertyType = 1;
            pMCPBus.ResponseLen = 0;
            pMCPBus.ResultCode = 0;
            pMCPBus.ApplicationID = 1;
            pMCPBus.CommandID = 1;

            if (bTrack1)
            {
                // Each track's data string starts with three bytes (the track number, 0 and 3),
                // then one byte per character in the box. Track 1 text "AB" gives the five
                // characters 1, 0, 3, 'A', 'B'.
                tmpBuffer = Chr(1);
                ChrStr1 = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                ChrStr1 += tmpBuffer.ToString();
                tmpBuffer = Chr(3);
                ChrStr1 += tmpBuffer.ToString();

                foreach (char c in Code1)
                {
                    // ASCII characters pass through unchanged. The byte cast keeps only the low 8
                    // bits of any larger Asc result.
                    tmpBuffer = Chr((byte)Asc(c));
                    ChrStr1 += tmpBuffer.ToString();
                }

                // The string, header included, is cut to 74 characters, which leaves room for 71
                // text characters.
                if (ChrStr1.Length >= 74)
                {
                    ChrStr1 = ChrStr1.Substring(0, 74);
                }

                pMCPBus.PropertyID = 18;

                // The first setting for each track sends the value 9 and the second sends 1, each
                // as one byte followed by three zeros.
                tmpBuffer = Chr(9);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
                }

                pMCPBus.PropertyID = 3;

                tmpBuffer = Chr(1);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
                }
            }

            if (bTrack2)
            {
                tmpBuffer = Chr(2);
                ChrStr2 = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                ChrStr2 += tmpBuffer.ToString();
                tmpBuffer = Chr(3);
                ChrStr2 += tmpBuffer.ToString();

                foreach (char c in Code2)
                {
                    tmpBuffer = Chr((byte)Asc(c));
                    ChrStr2 += tmpBuffer.ToString();
                }

                if (ChrStr2.Length >= 74)
                {
                    ChrStr2 = ChrStr2.Substring(0, 74);
                }

                pMCPBus.PropertyID = 19;

                tmpBuffer = Chr(9);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
                }

                pMCPBus.PropertyID = 4;

                tmpBuffer = Chr(1);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
                }
            }

            if (bTrack3)
            {
                tmpBuffer = Chr(3);
                ChrStr3 = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                ChrStr3 += tmpBuffer.ToString();
                tmpBuffer = Chr(3);
                ChrStr3 += tmpBuffer.ToString();

                foreach (char c in Code3)
                {
                    tmpBuffer = Chr((byte)Asc(c));
                    ChrStr3 += tmpBuffer.ToString();
                }

                if (ChrStr3.Length >= 74)
                {
                    ChrStr3 = ChrStr3.Substring(0, 74);
                }

                pMCPBus.PropertyID = 20;

                tmpBuffer = Chr(9);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
                }

                pMCPBus.PropertyID = 5;

                tmpBuffer = Chr(1);
                pMCPBus.InBuffer = tmpBuffer.ToString();
                tmpBuffer = Chr(0);
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
                pMCPBus.InBufferLen = 4;
                retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
                }
            }

            //InitData
            pMCPBus.ApplicationID = 1;
            // The setup command goes out through IS380_MCPSet after all track settings and before
            // any data.
            pMCPBus.CommandID = 131;
            pMCPBus.PropertyID = 0;

            // InBuffer is replaced with four zeros, so no property bytes are left in it.
            tmpBuffer = Chr(0);
            pMCPBus.InBuffer = tmpBuffer.ToString();
            pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
            pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
            pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
            pMCPBus.InBufferLen = 4;
            retVal = axIS3801.IS380_MCPSet(ref pMCPBus);
            if (retVal > 0)
            {
                MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
            }

            if (bTrack1)
            {
                //Write Data
                pMCPBus.CommandID = 132;
                // Each data command sends the whole header-plus-text string through IS380_MCPCall,
                // with InBufferLen equal to its length.
                pMCPBus.PropertyID = 3;
                pMCPBus.InBuffer = ChrStr1;
                pMCPBus.InBufferLen = ChrStr1.Length;
                retVal = axIS3801.IS380_MCPCall(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
                }
            }

            if (bTrack2)
            {
                //Write Data
                pMCPBus.CommandID = 132;
                pMCPBus.PropertyID = 3;
                pMCPBus.InBuffer = ChrStr2;
                pMCPBus.InBufferLen = ChrStr2.Length;
                retVal = axIS3801.IS380_MCPCall(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
                }
            }

            if (bTrack3)
            {
                //Write Data
                pMCPBus.CommandID = 132;
                pMCPBus.PropertyID = 3;
                pMCPBus.InBuffer = ChrStr3;
                pMCPBus.InBufferLen = ChrStr3.Length;
                retVal = axIS3801.IS380_MCPCall(ref pMCPBus);
                if (retVal > 0)
                {
                    MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
                }
            }

            // The closing command switches ApplicationID to 130. It is the only call in this
            // handler wrapped by the progress bar setup and reset.
            pMCPBus.ApplicationID = 130;
            pMCPBus.CommandID = 131;
            pMCPBus.PropertyID = 0;

            tmpBuffer = Chr(0);
            pMCPBus.InBuffer = tmpBuffer.ToString();
            pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
            pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
            pMCPBus.InBuffer = pMCPBus.InBuffer + tmpBuffer;
            pMCPBus.InBufferLen = 4;
            progressBar1.Maximum = axIS3801.EncodeTimeout;
            retVal = axIS3801.IS380_MCPCall(ref pMCPBus);
            progressBar1.Value = 0;
            if (retVal > 0)
            {
                MessageBox.Show(retVal.ToString() + " " + axIS3801.LastErrorString);
            }
        }

        private void I380CSharpDemo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The port is closed whenever the form closes, whether or not it was open.
            axIS3801.PortOpen = false;
        }

        private void chkDataEvent_Click(object sender, EventArgs e)
        {
            // This is the same property the constructor sets to true. Click runs after the toggle,
            // so Checked is already current.
            axIS3801.CardDataChangedEventEnabled = chkDataEvent.Checked;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog oFileDialog = new OpenFileDialog();

            // Only .jpg files are offered, and a cancelled dialog leaves the path unchanged.
            // Setting Text raises TextChanged, which passes the new path to the control.
            oFileDialog.Filter = "Image Files (*.jpg) | *.jpg";
            oFileDialog.Title = "Open File";
            if (oFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtImgFileName.Text = oFileDialog.FileName;
            }
        }

        /// <summary>
        /// This runs on every keystroke and gives the picture path to the control. A file already
        /// at the path is kept, as Save SC Data reads the image from it.
        /// </summary>
        private void txtImgFileName_TextChanged(object sender, EventArgs e)
        {
            axIS3801.PictureFileName = txtImgFileName.Text;
        }
    }
}
