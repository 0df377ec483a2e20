namespace I380CSharpDemo
{
    partial class I380CSharpDemo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(I380CSharpDemo));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboDeviceName = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtDeviceName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDeviceModel = new System.Windows.Forms.TextBox();
            this.cboMSRReadDir = new System.Windows.Forms.ComboBox();
            this.cboLEDColor = new System.Windows.Forms.ComboBox();
            this.cboCoer = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTrack1 = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtTrack2 = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtTrack3 = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSmartCardATR = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtBlinkRate = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnSetBlinkRate = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtTimeOut = new System.Windows.Forms.TextBox();
            this.btnSetTimeout = new System.Windows.Forms.Button();
            this.chkAutoEject = new System.Windows.Forms.CheckBox();
            this.chkAutoConsume = new System.Windows.Forms.CheckBox();
            this.image1 = new System.Windows.Forms.PictureBox();
            this.btnOpenPort = new System.Windows.Forms.Button();
            this.btnEjectCard = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnDisplaySC = new System.Windows.Forms.Button();
            this.btnEncode123 = new System.Windows.Forms.Button();
            this.btnEncode = new System.Windows.Forms.Button();
            this.btnBinaryEncode = new System.Windows.Forms.Button();
            this.btnSecureEncode = new System.Windows.Forms.Button();
            this.chkBinaryRead = new System.Windows.Forms.CheckBox();
            this.txtStringToCompare = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.chkDataEvent = new System.Windows.Forms.CheckBox();
            this.axIS3801 = new AxIS380OCX.AxIS380();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnSaveSC = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.txtSCToSave = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.txtImgFileName = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.image1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.axIS3801)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(2, -2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(220, 31);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(293, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(244, 24);
            this.label1.TabIndex = 1;
            this.label1.Text = "IntelliStripe 380 C# Demo";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(4, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(44, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Device:";
            // 
            // cboDeviceName
            // 
            this.cboDeviceName.FormattingEnabled = true;
            this.cboDeviceName.Location = new System.Drawing.Point(92, 42);
            this.cboDeviceName.Name = "cboDeviceName";
            this.cboDeviceName.Size = new System.Drawing.Size(162, 21);
            this.cboDeviceName.TabIndex = 3;
            this.cboDeviceName.Text = "cboDeviceName";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Device Name";
            // 
            // txtDeviceName
            // 
            this.txtDeviceName.Location = new System.Drawing.Point(92, 69);
            this.txtDeviceName.Name = "txtDeviceName";
            this.txtDeviceName.Size = new System.Drawing.Size(162, 20);
            this.txtDeviceName.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Device Model";
            // 
            // txtDeviceModel
            // 
            this.txtDeviceModel.Location = new System.Drawing.Point(92, 96);
            this.txtDeviceModel.Name = "txtDeviceModel";
            this.txtDeviceModel.Size = new System.Drawing.Size(162, 20);
            this.txtDeviceModel.TabIndex = 7;
            // 
            // cboMSRReadDir
            // 
            this.cboMSRReadDir.FormattingEnabled = true;
            this.cboMSRReadDir.Items.AddRange(new object[] {
            "READ_BOTH",
            "READ_FWD",
            "READ_REV"});
            this.cboMSRReadDir.Location = new System.Drawing.Point(92, 123);
            this.cboMSRReadDir.Name = "cboMSRReadDir";
            this.cboMSRReadDir.Size = new System.Drawing.Size(162, 21);
            this.cboMSRReadDir.TabIndex = 8;
            this.cboMSRReadDir.Text = "cboMSRReadDir";
            this.cboMSRReadDir.Validated += new System.EventHandler(this.cboMSRReadDir_Validated);
            // 
            // cboLEDColor
            // 
            this.cboLEDColor.FormattingEnabled = true;
            this.cboLEDColor.Items.AddRange(new object[] {
            "LED_OFF",
            "LED_RED",
            "LED_GRN"});
            this.cboLEDColor.Location = new System.Drawing.Point(329, 39);
            this.cboLEDColor.Name = "cboLEDColor";
            this.cboLEDColor.Size = new System.Drawing.Size(121, 21);
            this.cboLEDColor.TabIndex = 9;
            this.cboLEDColor.Text = "cboLEDColor";
            this.cboLEDColor.Validating += new System.ComponentModel.CancelEventHandler(this.cboLEDColor_Validating);
            // 
            // cboCoer
            // 
            this.cboCoer.FormattingEnabled = true;
            this.cboCoer.Items.AddRange(new object[] {
            "Low_Coercivity",
            "Hi_Coercivity",
            "Auto_Coercivity"});
            this.cboCoer.Location = new System.Drawing.Point(329, 66);
            this.cboCoer.Name = "cboCoer";
            this.cboCoer.Size = new System.Drawing.Size(121, 21);
            this.cboCoer.TabIndex = 10;
            this.cboCoer.Text = "cboCoer";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 192);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(44, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Track 1";
            // 
            // txtTrack1
            // 
            this.txtTrack1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTrack1.Location = new System.Drawing.Point(86, 183);
            this.txtTrack1.Name = "txtTrack1";
            this.txtTrack1.Size = new System.Drawing.Size(412, 22);
            this.txtTrack1.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 216);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 14;
            this.label6.Text = "Track 2";
            // 
            // txtTrack2
            // 
            this.txtTrack2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTrack2.Location = new System.Drawing.Point(86, 212);
            this.txtTrack2.Name = "txtTrack2";
            this.txtTrack2.Size = new System.Drawing.Size(412, 22);
            this.txtTrack2.TabIndex = 15;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(4, 244);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 13);
            this.label7.TabIndex = 16;
            this.label7.Text = "Track 3";
            // 
            // txtTrack3
            // 
            this.txtTrack3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTrack3.Location = new System.Drawing.Point(86, 241);
            this.txtTrack3.Name = "txtTrack3";
            this.txtTrack3.Size = new System.Drawing.Size(412, 22);
            this.txtTrack3.TabIndex = 17;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(4, 271);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Smart Card ATR";
            // 
            // txtSmartCardATR
            // 
            this.txtSmartCardATR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSmartCardATR.Location = new System.Drawing.Point(86, 270);
            this.txtSmartCardATR.Name = "txtSmartCardATR";
            this.txtSmartCardATR.Size = new System.Drawing.Size(412, 22);
            this.txtSmartCardATR.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(269, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(54, 13);
            this.label9.TabIndex = 20;
            this.label9.Text = "LED color";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(269, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 13);
            this.label10.TabIndex = 21;
            this.label10.Text = "Coer";
            // 
            // txtBlinkRate
            // 
            this.txtBlinkRate.Location = new System.Drawing.Point(306, 112);
            this.txtBlinkRate.Name = "txtBlinkRate";
            this.txtBlinkRate.Size = new System.Drawing.Size(69, 20);
            this.txtBlinkRate.TabIndex = 22;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(303, 96);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(62, 13);
            this.label11.TabIndex = 23;
            this.label11.Text = "Blink Rate :";
            // 
            // btnSetBlinkRate
            // 
            this.btnSetBlinkRate.Location = new System.Drawing.Point(387, 112);
            this.btnSetBlinkRate.Name = "btnSetBlinkRate";
            this.btnSetBlinkRate.Size = new System.Drawing.Size(111, 23);
            this.btnSetBlinkRate.TabIndex = 24;
            this.btnSetBlinkRate.Text = "Set Blink Rate";
            this.btnSetBlinkRate.UseVisualStyleBackColor = true;
            this.btnSetBlinkRate.Click += new System.EventHandler(this.btnSetBlinkRate_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(303, 135);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 13);
            this.label12.TabIndex = 25;
            this.label12.Text = "Timeout:";
            // 
            // txtTimeOut
            // 
            this.txtTimeOut.Location = new System.Drawing.Point(306, 150);
            this.txtTimeOut.Name = "txtTimeOut";
            this.txtTimeOut.Size = new System.Drawing.Size(70, 20);
            this.txtTimeOut.TabIndex = 26;
            // 
            // btnSetTimeout
            // 
            this.btnSetTimeout.Location = new System.Drawing.Point(387, 148);
            this.btnSetTimeout.Name = "btnSetTimeout";
            this.btnSetTimeout.Size = new System.Drawing.Size(111, 23);
            this.btnSetTimeout.TabIndex = 27;
            this.btnSetTimeout.Text = "Set Timeout";
            this.btnSetTimeout.UseVisualStyleBackColor = true;
            this.btnSetTimeout.Click += new System.EventHandler(this.btnSetTimeout_Click);
            // 
            // chkAutoEject
            // 
            this.chkAutoEject.AutoSize = true;
            this.chkAutoEject.Checked = true;
            this.chkAutoEject.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoEject.Location = new System.Drawing.Point(504, 406);
            this.chkAutoEject.Name = "chkAutoEject";
            this.chkAutoEject.Size = new System.Drawing.Size(111, 17);
            this.chkAutoEject.TabIndex = 28;
            this.chkAutoEject.Text = "Auto Eject Enable";
            this.chkAutoEject.UseVisualStyleBackColor = true;
            this.chkAutoEject.Click += new System.EventHandler(this.chkAutoEject_Click);
            // 
            // chkAutoConsume
            // 
            this.chkAutoConsume.AutoSize = true;
            this.chkAutoConsume.Checked = true;
            this.chkAutoConsume.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAutoConsume.Location = new System.Drawing.Point(504, 429);
            this.chkAutoConsume.Name = "chkAutoConsume";
            this.chkAutoConsume.Size = new System.Drawing.Size(95, 17);
            this.chkAutoConsume.TabIndex = 29;
            this.chkAutoConsume.Text = "Auto Consume";
            this.chkAutoConsume.UseVisualStyleBackColor = true;
            this.chkAutoConsume.Click += new System.EventHandler(this.chkAutoConsume_Click);
            // 
            // image1
            // 
            this.image1.Location = new System.Drawing.Point(337, 305);
            this.image1.Name = "image1";
            this.image1.Size = new System.Drawing.Size(161, 151);
            this.image1.TabIndex = 31;
            this.image1.TabStop = false;
            // 
            // btnOpenPort
            // 
            this.btnOpenPort.Location = new System.Drawing.Point(510, 96);
            this.btnOpenPort.Name = "btnOpenPort";
            this.btnOpenPort.Size = new System.Drawing.Size(99, 36);
            this.btnOpenPort.TabIndex = 32;
            this.btnOpenPort.Text = "Open Port";
            this.btnOpenPort.UseVisualStyleBackColor = true;
            this.btnOpenPort.Click += new System.EventHandler(this.btnOpenPort_Click);
            // 
            // btnEjectCard
            // 
            this.btnEjectCard.Location = new System.Drawing.Point(510, 140);
            this.btnEjectCard.Name = "btnEjectCard";
            this.btnEjectCard.Size = new System.Drawing.Size(99, 36);
            this.btnEjectCard.TabIndex = 33;
            this.btnEjectCard.Text = "Eject Card";
            this.btnEjectCard.UseVisualStyleBackColor = true;
            this.btnEjectCard.Click += new System.EventHandler(this.btnEjectCard_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(510, 184);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(99, 36);
            this.btnClear.TabIndex = 34;
            this.btnClear.Text = "Clear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnDisplaySC
            // 
            this.btnDisplaySC.Location = new System.Drawing.Point(512, 228);
            this.btnDisplaySC.Name = "btnDisplaySC";
            this.btnDisplaySC.Size = new System.Drawing.Size(99, 36);
            this.btnDisplaySC.TabIndex = 35;
            this.btnDisplaySC.Text = "Display SC Data";
            this.btnDisplaySC.UseVisualStyleBackColor = true;
            this.btnDisplaySC.Click += new System.EventHandler(this.btnDisplaySC_Click);
            // 
            // btnEncode123
            // 
            this.btnEncode123.Location = new System.Drawing.Point(512, 316);
            this.btnEncode123.Name = "btnEncode123";
            this.btnEncode123.Size = new System.Drawing.Size(99, 36);
            this.btnEncode123.TabIndex = 37;
            this.btnEncode123.Text = "Encode 123";
            this.btnEncode123.UseVisualStyleBackColor = true;
            this.btnEncode123.Click += new System.EventHandler(this.btnEncode123_Click);
            // 
            // btnEncode
            // 
            this.btnEncode.Location = new System.Drawing.Point(512, 272);
            this.btnEncode.Name = "btnEncode";
            this.btnEncode.Size = new System.Drawing.Size(99, 36);
            this.btnEncode.TabIndex = 38;
            this.btnEncode.Text = "Encode";
            this.btnEncode.UseVisualStyleBackColor = true;
            this.btnEncode.Click += new System.EventHandler(this.btnEncode_Click);
            // 
            // btnBinaryEncode
            // 
            this.btnBinaryEncode.Location = new System.Drawing.Point(512, 360);
            this.btnBinaryEncode.Name = "btnBinaryEncode";
            this.btnBinaryEncode.Size = new System.Drawing.Size(99, 36);
            this.btnBinaryEncode.TabIndex = 39;
            this.btnBinaryEncode.Text = "Binary Encode";
            this.btnBinaryEncode.UseVisualStyleBackColor = true;
            this.btnBinaryEncode.Click += new System.EventHandler(this.btnBinaryEncode_Click);
            // 
            // btnSecureEncode
            // 
            this.btnSecureEncode.Location = new System.Drawing.Point(174, 410);
            this.btnSecureEncode.Name = "btnSecureEncode";
            this.btnSecureEncode.Size = new System.Drawing.Size(99, 36);
            this.btnSecureEncode.TabIndex = 40;
            this.btnSecureEncode.Text = "Secure Encode";
            this.btnSecureEncode.UseVisualStyleBackColor = true;
            this.btnSecureEncode.Click += new System.EventHandler(this.btnSecureEncode_Click);
            // 
            // chkBinaryRead
            // 
            this.chkBinaryRead.AutoSize = true;
            this.chkBinaryRead.Location = new System.Drawing.Point(504, 475);
            this.chkBinaryRead.Name = "chkBinaryRead";
            this.chkBinaryRead.Size = new System.Drawing.Size(84, 17);
            this.chkBinaryRead.TabIndex = 41;
            this.chkBinaryRead.Text = "Binary Read";
            this.chkBinaryRead.UseVisualStyleBackColor = true;
            // 
            // txtStringToCompare
            // 
            this.txtStringToCompare.Location = new System.Drawing.Point(7, 425);
            this.txtStringToCompare.Name = "txtStringToCompare";
            this.txtStringToCompare.Size = new System.Drawing.Size(161, 20);
            this.txtStringToCompare.TabIndex = 45;
            this.txtStringToCompare.Text = ";9227346";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(4, 406);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(95, 13);
            this.label15.TabIndex = 46;
            this.label15.Text = "String To Compare";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(4, 127);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(76, 13);
            this.label16.TabIndex = 47;
            this.label16.Text = "MSR Read Dir";
            // 
            // chkDataEvent
            // 
            this.chkDataEvent.AutoSize = true;
            this.chkDataEvent.Checked = true;
            this.chkDataEvent.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDataEvent.Location = new System.Drawing.Point(504, 452);
            this.chkDataEvent.Name = "chkDataEvent";
            this.chkDataEvent.Size = new System.Drawing.Size(105, 17);
            this.chkDataEvent.TabIndex = 48;
            this.chkDataEvent.Text = "Card Data Event";
            this.chkDataEvent.UseVisualStyleBackColor = true;
            this.chkDataEvent.Click += new System.EventHandler(this.chkDataEvent_Click);
            // 
            // axIS3801
            // 
            this.axIS3801.Enabled = true;
            this.axIS3801.Location = new System.Drawing.Point(389, 338);
            this.axIS3801.Name = "axIS3801";
            this.axIS3801.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axIS3801.OcxState")));
            this.axIS3801.Size = new System.Drawing.Size(67, 53);
            this.axIS3801.TabIndex = 11;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(13, 468);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(485, 23);
            this.progressBar1.TabIndex = 50;
            // 
            // btnSaveSC
            // 
            this.btnSaveSC.Location = new System.Drawing.Point(241, 357);
            this.btnSaveSC.Name = "btnSaveSC";
            this.btnSaveSC.Size = new System.Drawing.Size(75, 39);
            this.btnSaveSC.TabIndex = 36;
            this.btnSaveSC.Text = "Save SC Data";
            this.btnSaveSC.UseVisualStyleBackColor = true;
            this.btnSaveSC.Click += new System.EventHandler(this.btnSaveSC_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(3, 350);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(85, 13);
            this.label13.TabIndex = 43;
            this.label13.Text = "Smart Card Data";
            // 
            // txtSCToSave
            // 
            this.txtSCToSave.Location = new System.Drawing.Point(6, 369);
            this.txtSCToSave.Name = "txtSCToSave";
            this.txtSCToSave.Size = new System.Drawing.Size(229, 20);
            this.txtSCToSave.TabIndex = 44;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(4, 305);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(71, 13);
            this.label14.TabIndex = 45;
            this.label14.Text = "Img FileName";
            // 
            // txtImgFileName
            // 
            this.txtImgFileName.Location = new System.Drawing.Point(86, 299);
            this.txtImgFileName.Name = "txtImgFileName";
            this.txtImgFileName.Size = new System.Drawing.Size(229, 20);
            this.txtImgFileName.TabIndex = 46;
            this.txtImgFileName.Text = "c:/testimage.jpg";
            this.txtImgFileName.TextChanged += new System.EventHandler(this.txtImgFileName_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(241, 322);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.TabIndex = 51;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // I380CSharpDemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(621, 497);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.txtSCToSave);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.txtImgFileName);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.chkDataEvent);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.btnSaveSC);
            this.Controls.Add(this.txtStringToCompare);
            this.Controls.Add(this.chkBinaryRead);
            this.Controls.Add(this.btnSecureEncode);
            this.Controls.Add(this.btnBinaryEncode);
            this.Controls.Add(this.btnEncode);
            this.Controls.Add(this.btnEncode123);
            this.Controls.Add(this.btnDisplaySC);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnEjectCard);
            this.Controls.Add(this.btnOpenPort);
            this.Controls.Add(this.image1);
            this.Controls.Add(this.chkAutoConsume);
            this.Controls.Add(this.chkAutoEject);
            this.Controls.Add(this.btnSetTimeout);
            this.Controls.Add(this.txtTimeOut);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.btnSetBlinkRate);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txtBlinkRate);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtSmartCardATR);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtTrack3);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtTrack2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtTrack1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.axIS3801);
            this.Controls.Add(this.cboCoer);
            this.Controls.Add(this.cboLEDColor);
            this.Controls.Add(this.cboMSRReadDir);
            this.Controls.Add(this.txtDeviceModel);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtDeviceName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboDeviceName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "I380CSharpDemo";
            this.Text = "IS380 C# Demo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.I380CSharpDemo_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.image1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.axIS3801)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboDeviceName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtDeviceName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtDeviceModel;
        private System.Windows.Forms.ComboBox cboMSRReadDir;
        private System.Windows.Forms.ComboBox cboLEDColor;
        private System.Windows.Forms.ComboBox cboCoer;
        private AxIS380OCX.AxIS380 axIS3801;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtTrack1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtTrack2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtTrack3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSmartCardATR;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtBlinkRate;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnSetBlinkRate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtTimeOut;
        private System.Windows.Forms.Button btnSetTimeout;
        private System.Windows.Forms.CheckBox chkAutoEject;
        private System.Windows.Forms.CheckBox chkAutoConsume;
        private System.Windows.Forms.PictureBox image1;
        private System.Windows.Forms.Button btnOpenPort;
        private System.Windows.Forms.Button btnEjectCard;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnDisplaySC;
        private System.Windows.Forms.Button btnEncode123;
        private System.Windows.Forms.Button btnEncode;
        private System.Windows.Forms.Button btnBinaryEncode;
        private System.Windows.Forms.Button btnSecureEncode;
        private System.Windows.Forms.CheckBox chkBinaryRead;
        private System.Windows.Forms.TextBox txtStringToCompare;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox chkDataEvent;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Button btnSaveSC;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtSCToSave;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtImgFileName;
        private System.Windows.Forms.Button btnBrowse;
    }
}
