/*
 * Drives one Patrol2Lcd reader by hand: each button runs one reader operation, mostly showing the
 * result in the label beside it. Button8 lists the FTDI devices, and button9 opens the port named
 * by the second ';' field of the chosen entry. Reader calls are bracketed by GoToCommunicationMode
 * and EndCommunicationMode, or by OpenPort and ClosePort. All handlers share patrolIILCD1, which
 * is built on the components container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FTD2XX_NET;

namespace PatrolMasterProxy
{
    public class Form1 : Form
    {
        private IContainer components;
        private Button button1;
        private Label label1;
        private Button button2;
        private DateTimePicker dateTimePicker1;
        private Button button3;
        private Label label2;
        private Button button4;
        private Label label3;
        private Label label4;
        private Button button5;
        private Label label5;
        private Button button6;
        /// <summary>
        /// The single reader object. The port name that button9 sets stays on it for later calls.
        /// </summary>
        private Patrol2Lcd patrolIILCD1;
        private Button button7;
        private Button button8;
        private ListBox listBox1;
        private Button button9;

        protected override void Dispose(bool disposing)
        {
            // Null only before InitializeComponent runs. Disposing the form disposes the container
            // and what it holds.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the controls at fixed pixel positions and wires the clicks. Button7 shares
        /// button3_Click, so both read the count and the events. The reader gets a one-node device
        /// list and the same string as COMPort and FTDIDeviceSerial.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            FTDI.FT_DEVICE_INFO_NODE ftdiDeviceInfoNode = new FTDI.FT_DEVICE_INFO_NODE();
            button1 = new Button();
            label1 = new Label();
            button2 = new Button();
            dateTimePicker1 = new DateTimePicker();
            button3 = new Button();
            label2 = new Label();
            button4 = new Button();
            label3 = new Label();
            label4 = new Label();
            button5 = new Button();
            label5 = new Label();
            button6 = new Button();
            button7 = new Button();
            patrolIILCD1 = new Patrol2Lcd(components);
            button8 = new Button();
            listBox1 = new ListBox();
            button9 = new Button();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Location = new Point(12, 27);
            button1.Name = "button1";
            button1.Size = new Size(94, 21);
            button1.TabIndex = 0;
            button1.Text = "GET RTC";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(183, 27);
            label1.Name = "label1";
            label1.Size = new Size(35, 13);
            label1.TabIndex = 1;
            label1.Text = "label1";
            // 
            // button2
            // 
            button2.Location = new Point(186, 64);
            button2.Name = "button2";
            button2.Size = new Size(80, 20);
            button2.TabIndex = 3;
            button2.Text = "SET RTC";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);
            // 
            // dateTimePicker1
            // 
            dateTimePicker1.Location = new Point(12, 64);
            dateTimePicker1.Name = "dateTimePicker1";
            dateTimePicker1.Size = new Size(148, 20);
            dateTimePicker1.TabIndex = 4;
            // 
            // button3
            // 
            button3.Location = new Point(14, 99);
            button3.Name = "button3";
            button3.Size = new Size(145, 24);
            button3.TabIndex = 5;
            button3.Text = "Number of Events";
            button3.UseVisualStyleBackColor = true;
            button3.Click += new EventHandler(button3_Click);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(183, 105);
            label2.Name = "label2";
            label2.Size = new Size(35, 13);
            label2.TabIndex = 6;
            label2.Text = "label2";
            // 
            // button4
            // 
            button4.Location = new Point(15, 129);
            button4.Name = "button4";
            button4.Size = new Size(145, 24);
            button4.TabIndex = 7;
            button4.Text = "Read Card";
            button4.UseVisualStyleBackColor = true;
            button4.Click += new EventHandler(button4_Click);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(183, 135);
            label3.Name = "label3";
            label3.Size = new Size(35, 13);
            label3.TabIndex = 8;
            label3.Text = "label3";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(183, 199);
            label4.Name = "label4";
            label4.Size = new Size(35, 13);
            label4.TabIndex = 10;
            label4.Text = "label4";
            // 
            // button5
            // 
            button5.Location = new Point(15, 193);
            button5.Name = "button5";
            button5.Size = new Size(145, 24);
            button5.TabIndex = 9;
            button5.Text = "Read Config";
            button5.UseVisualStyleBackColor = true;
            button5.Click += new EventHandler(button5_Click);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(183, 165);
            label5.Name = "label5";
            label5.Size = new Size(35, 13);
            label5.TabIndex = 12;
            label5.Text = "label5";
            // 
            // button6
            // 
            button6.Location = new Point(15, 159);
            button6.Name = "button6";
            button6.Size = new Size(145, 24);
            button6.TabIndex = 11;
            button6.Text = "Define a label";
            button6.UseVisualStyleBackColor = true;
            button6.Click += new EventHandler(button6_Click);
            // 
            // button7
            // 
            button7.Location = new Point(20, 223);
            button7.Name = "button7";
            button7.Size = new Size(139, 29);
            button7.TabIndex = 13;
            button7.Text = "button7";
            button7.UseVisualStyleBackColor = true;
            button7.Click += new EventHandler(button3_Click);
            // 
            // patrolIILCD1
            // 
            patrolIILCD1.COMPort = "FTWS66VC";
            patrolIILCD1.FtdiDeviceList = new FTDI.FT_DEVICE_INFO_NODE[] { ftdiDeviceInfoNode };
            patrolIILCD1.FTDIDeviceSerial = "FTWS66VC";
            // 
            // button8
            // 
            button8.Location = new Point(344, 23);
            button8.Name = "button8";
            button8.Size = new Size(293, 24);
            button8.TabIndex = 14;
            button8.Text = "List FTDI Devices";
            button8.UseVisualStyleBackColor = true;
            button8.Click += new EventHandler(button8_Click);
            // 
            // listBox1
            // 
            listBox1.FormattingEnabled = true;
            listBox1.Location = new Point(344, 61);
            listBox1.Name = "listBox1";
            listBox1.Size = new Size(292, 186);
            listBox1.TabIndex = 15;
            // 
            // button9
            // 
            button9.Location = new Point(666, 64);
            button9.Name = "button9";
            button9.Size = new Size(163, 21);
            button9.TabIndex = 16;
            button9.Text = "Connect";
            button9.UseVisualStyleBackColor = true;
            button9.Click += new EventHandler(button9_Click);
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(854, 515);
            Controls.Add(button9);
            Controls.Add(listBox1);
            Controls.Add(button8);
            Controls.Add(button7);
            Controls.Add(label5);
            Controls.Add(button6);
            Controls.Add(label4);
            Controls.Add(button5);
            Controls.Add(label3);
            Controls.Add(button4);
            Controls.Add(label2);
            Controls.Add(button3);
            Controls.Add(dateTimePicker1);
            Controls.Add(button2);
            Controls.Add(label1);
            Controls.Add(button1);
            Name = "Form1";
            Text = "Form1";
            FormClosed += new FormClosedEventHandler(Form1_FormClosed);
            ResumeLayout(false);
            PerformLayout();
        }

        public Form1()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The clock is read with no communication-mode bracket and shown in the current
            // culture's date format.
            DateTime clock = patrolIILCD1.ReadRealTimeClock();
            label1.Text = clock.ToString();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // The clock is written only between GoToCommunicationMode and EndCommunicationMode.
            patrolIILCD1.GoToCommunicationMode();
            // Value carries both the picker's date and its time of day.
            patrolIILCD1.SetRealTimeClock(dateTimePicker1.Value);
            patrolIILCD1.EndCommunicationMode();
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The port is opened before the count and the events are read, and closed after them.
            patrolIILCD1.OpenPort();
            label2.Text = patrolIILCD1.ReadEventsCount().ToString();
            int.Parse(label2.Text);
            EventRecord[] events = patrolIILCD1.ReadEvents(0, 1024);
            Array.Sort(events, new CompareCards());
            // The second sort decides the final order, ascending by EventDate.
            Array.Sort(events, new CompareDates());
            // The port is closed only if every read and sort before it returns without throwing.
            patrolIILCD1.ClosePort();
        }

        private void button4_Click(object sender, EventArgs e)
        {
            patrolIILCD1.GoToCommunicationMode();
            // The card text stays in label3, where button6 picks it up.
            label3.Text = patrolIILCD1.ReadCard();
            patrolIILCD1.EndCommunicationMode();
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // This session stays open through every step below and is closed by ClosePort at the
            // end.
            patrolIILCD1.GoToCommunicationMode();
            new ConfigurationRecord(patrolIILCD1.GetExtras().MaxConfigSize);
            // The record read here is changed in place below and written back whole.
            ConfigurationRecord config = patrolIILCD1.ReadConfig();
            patrolIILCD1.GetCRC();
            // Labels are defined into slots 0, 1 and 2 after this clear. Each record's first
            // argument is one above its slot.
            patrolIILCD1.ClearLabels();
            patrolIILCD1.ClearConfig();

            LabelRecord label = new LabelRecord(1, "0A004FE19E", "Jan", "Nowak");
            // Each DefLabel call takes the slot first, then the record for it.
            patrolIILCD1.DefLabel(0, label);
            label = new LabelRecord(2, "0A004FDC5B", "Piotr", "Zielinski");
            patrolIILCD1.DefLabel(1, label);
            label = new LabelRecord(3, "18013533B2", "Ewa", "Kowal");
            patrolIILCD1.DefLabel(2, label);

            config.LcdBacklight = Patrol2LcdBacklight._50_PERCENT;
            config.BatteryType = Patrol2BatteryType.ORDINARY_BATTERY;
            config.SystemID = "DEMO READER";
            config.ReaderName = "Demo_1";
            config.ReaderID = "Reader_Z";

            Patrol2TranslationRecord translation = new Patrol2TranslationRecord("Bateria", "pusta");
            // The translation slots run from 0 to 10, eleven entries, each with an upper and a
            // lower display line.
            patrolIILCD1.DefineTranslationString(0, translation);
            translation = new Patrol2TranslationRecord("Bateria", "słaba");
            patrolIILCD1.DefineTranslationString(1, translation);
            translation = new Patrol2TranslationRecord("Brak", "zasilania");
            patrolIILCD1.DefineTranslationString(2, translation);
            translation = new Patrol2TranslationRecord("Brak baterii", "lub uszkodz.");
            patrolIILCD1.DefineTranslationString(3, translation);
            translation = new Patrol2TranslationRecord("Ładowanie....", "");
            patrolIILCD1.DefineTranslationString(4, translation);
            translation = new Patrol2TranslationRecord("Koniec", "ładowania");
            patrolIILCD1.DefineTranslationString(5, translation);
            translation = new Patrol2TranslationRecord("Ładowanie", "przerwane");
            patrolIILCD1.DefineTranslationString(6, translation);
            translation = new Patrol2TranslationRecord("Oczekiwanie", "na odczyt...");
            patrolIILCD1.DefineTranslationString(7, translation);
            translation = new Patrol2TranslationRecord("Kod:", "");
            patrolIILCD1.DefineTranslationString(8, translation);
            translation = new Patrol2TranslationRecord("Wolna", "pamięć:");
            patrolIILCD1.DefineTranslationString(9, translation);
            translation = new Patrol2TranslationRecord("Bufor", "pełny");
            patrolIILCD1.DefineTranslationString(10, translation);

            // The field changes above reach the reader only here, after the labels and translation
            // strings have been written.
            patrolIILCD1.WriteConfig(config);
            // The CRC is asked for again after the write, as after the read above.
            patrolIILCD1.GetCRC();
            patrolIILCD1.ClosePort();
        }

        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // label3 holds the text of the last card read by button4, or "label3" if no card has
            // been read yet.
            LabelRecord label = new LabelRecord(1, label3.Text, label3.Text, label3.Text);
            // This reuses slot 0, which button5 also fills first.
            patrolIILCD1.DefLabel(0, label);
        }

        private void button8_Click(object sender, EventArgs e)
        {
            // Each device comes back as one string, whose second ';'-separated field button9 uses.
            List<string> devices = patrolIILCD1.GetFTDIDeviceList();
            // The list is cleared first, so listing again does not repeat entries.
            listBox1.Items.Clear();
            foreach (string device in devices)
            {
                listBox1.Items.Add(device);
            }
        }

        private void button9_Click(object sender, EventArgs e)
        {
            // With nothing selected, no port is opened.
            if (listBox1.SelectedItem == null)
            {
                return;
            }
            string selected = listBox1.SelectedItem.ToString();
            string[] parts = selected.Split(new char[] { ';' });
            // Takes the second ';'-separated field of the chosen entry as the port name, so an
            // entry without a ';' throws IndexOutOfRangeException here.
            string portName = parts[1];
            // The port name must be set before OpenPort so that the open uses the chosen adapter.
            patrolIILCD1.PortName = portName;
            // The port stays open after this handler returns; nothing here closes it.
            patrolIILCD1.OpenPort();
        }
    }
}
