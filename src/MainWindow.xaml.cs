/*
 * Edits an eight-byte EEP image through the window's check boxes, radio buttons and combo boxes,
 * and moves that image between the controls, compressed data files, a Base64 text code and a
 * serial port. Each tagged control maps to a bit field given by an EEP address, a start bit and a
 * bit count read through Prop. EEPtoItems walks the logical tree and fills the controls from an
 * image, while CheckChanged walks it the other way and packs the control states into EEPsave or
 * EEPdata with ModifyEEPByte. Saving packs EEPsave, adds it and the note text to the shared
 * SaveFileData list, serializes the list into a GZip file and clears it; loading reverses these
 * steps through SaveFileBinder. Writing packs EEPdata and sends it to the port named in PortCombo,
 * and the text code is EEPsave run through Compress and Base64.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using System.IO.Ports;
using Microsoft.Win32;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;

namespace SHU_BR8
{
    /// <summary>
    /// Логика взаимодействия для MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        //Последний допустимый ввод в комбобоксы с числовыми данными
        string tempInput = null;
        //Образ EEP для сохранения в файл и для записи в устройство
        byte[] EEPsave = new byte[8];
        /// <summary>
        /// Only CheckChanged with save false ever fills this image, so bits that no tagged control
        /// covers keep whatever earlier writes left there, starting from zero.
        /// </summary>
        byte[] EEPdata = new byte[8];
        //Данные файла: образ EEP и примечание
        ArrayList SaveFileData = new ArrayList();
        //Режим пользователя (ключ /user)
        bool UserMode;

        public MainWindow()
        {
            InitializeComponent();
            // The /user switch sets UserMode: saving then leaves CodeTextBox alone, and applying a
            // valid code enables WriteButton.
            UserMode = Environment.GetCommandLineArgs().Contains("/user");
            //Заполняем комбобоксы с числовыми данными
            for (int i = 0; i < 256; i++)
            {
                // Each numeric combo box gets the items "0" to "255", so an item's index equals
                // its number, and the index is what EEPtoItems and CheckChanged use as the field
                // value.
                AdressCombo.Items.Add(i.ToString());
                V1Combo.Items.Add(i.ToString());
                V2Combo.Items.Add(i.ToString());
                V3Combo.Items.Add(i.ToString());
            }
            // The chosen text of PortCombo is the port name that CheckChanged opens.
            PortCombo.ItemsSource = SerialPort.GetPortNames();
            // Fills the controls from the zero-filled EEPsave before any file or code is loaded.
            EEPtoItems(MainTab, EEPsave);
        }

        //Адрес параметра в EEP
        private int GetEEPAdress(UIElement element)
        {
            // Byte index of the element's field in the image; a value outside 0 to 7 makes the
            // array access throw.
            return Prop.GetEEP(element);
        }

        private void WriteStatusText(string text)
        {
            StatusText.Text = text;
        }

        //Загрузка данных из EEP в CheckBox, RadioButton и комбобоксы
        private void EEPtoItems(DependencyObject parent, byte[] EEP)
        {
            // Recursive walk over the logical tree: only elements carrying a Prop tag are read,
            // but every child is descended into, so controls nested in tabs and group boxes are
            // reached.
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                UIElement element = child as UIElement;
                if (element != null && Prop.GetTag(element) != null)
                {
                    // A combo box takes the field value as its index: the byte is shifted right by
                    // the start bit and masked with (1 << count) - 1. For example, byte 0xAA with
                    // start 2 and count 3 gives 0x2A & 7 = 2, so index 2.
                    if (element is CheckBox)
                    {
                        EEPtoCheckBox((CheckBox)element, EEP);
                    }
                    else if (element is RadioButton)
                    {
                        EEPtoRadioButton((RadioButton)element, EEP);
                    }
                    else if (element is ComboBox)
                    {
                        ((ComboBox)element).SelectedIndex = (EEP[GetEEPAdress(element)] >> Prop.GetStartBit(element)) & ((1 << Prop.GetBitCount(element)) - 1);
                    }
                }
                // GetChildren can also yield non-visual content such as strings, which this type
                // check skips.
                if (child is DependencyObject)
                {
                    EEPtoItems((DependencyObject)child, EEP);
                }
            }
        }

        //Запись состояния элементов в EEPsave (save) или в EEPdata, а при write - EEPdata в устройство
        private void CheckChanged(bool write, DependencyObject parent, bool save)
        {
            // save picks the target image: EEPsave for files and the text code, EEPdata for the
            // device.
            byte[] EEP = save ? EEPsave : EEPdata;
            foreach (object child in LogicalTreeHelper.GetChildren(parent))
            {
                UIElement element = child as UIElement;
                if (element != null && Prop.GetTag(element) != null)
                {
                    int adress = GetEEPAdress(element);
                    if (element is CheckBox)
                    {
                        // CheckBox_Checked reads its source byte from the same array chosen by
                        // save. The new byte is stored before the next control is handled, so
                        // several controls can share one byte, each changing only its own bits.
                        EEP[adress] = CheckBox_Checked((CheckBox)element, save, adress);
                    }
                    else if (element is RadioButton)
                    {
                        EEP[adress] = RadioButton_Checked((RadioButton)element, save, adress);
                    }
                    else if (element is ComboBox)
                    {
                        // SelectedIndex is placed into the field, the reverse of the read in
                        // EEPtoItems.
                        EEP[adress] = ModifyEEPByte(EEP[adress], Prop.GetStartBit(element), Prop.GetBitCount(element), (byte)((ComboBox)element).SelectedIndex);
                    }
                }
                if (child is DependencyObject)
                {
                    // Recursive calls pass write as false, so the port is opened only once, by the
                    // outermost call, after the whole tree has been packed.
                    CheckChanged(false, (DependencyObject)child, save);
                }
            }
            if (write)
            {
                //Порт по умолчанию: 9600 бод, 8N1
                using (SerialPort port = new SerialPort(PortCombo.Text))
                {
                    // Any exception from opening or writing reaches WriteButton_Click, which shows
                    // it in a message box; all eight bytes of EEPdata go out in one Write.
                    port.Open();
                    port.Write(EEPdata, 0, EEPdata.Length);
                }
            }
        }

        //Запись в устройство
        private void WriteButton_Click(object sender, RoutedEventArgs e)
        {
            ToWebSite.Focus();
            // The cursor is reset after the try/catch, so it returns to the arrow on failure as
            // well.
            this.Cursor = Cursors.Wait;
            try
            {
                // Packs into EEPdata (save is false) and sends it; the status line changes only if
                // no exception was thrown.
                CheckChanged(true, MainTab, false);
                WriteStatusText("Данные записаны в устройство: " + PortCombo.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            this.Cursor = Cursors.Arrow;
        }

        //Допускает при чтении файла только типы, из которых состоит файл данных
        private sealed class SaveFileBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Only the four type names that a saved ArrayList holding a byte array and a string
            /// can contain are resolved. Any other name throws SerializationException, which
            /// LoadButton_Click shows as an error.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(ArrayList).FullName || typeName == typeof(byte[]).FullName
                    || typeName == typeof(string).FullName || typeName == typeof(object[]).FullName)
                {
                    // The assembly name is ignored and the type is looked up by its full name
                    // alone.
                    return Type.GetType(typeName);
                }
                throw new System.Runtime.Serialization.SerializationException("Недопустимый тип в файле данных: " + typeName);
            }
        }

           //Действие при вводе/изменении данных в комбобоксы с числовыми данными
        private void Combo_KeyUp(object sender, KeyEventArgs e)
        {
            // tempInput is the value restored after bad input; it starts as "1" on first use, and
            // Combo_LostFocus later sets it to "0".
            if (tempInput == null)
            {
                tempInput = "1";
            }
            // Accepts one to three digits only; signs, spaces and letters fail.
            Regex regex = new Regex(@"^[0-9]{1,3}$");
            string str = ((ComboBox)sender).Text;

            // Empty text only beeps and stays empty; Combo_LostFocus later turns it into "0".
            if (str == "")
            {
                System.Media.SystemSounds.Beep.Play();
            }
            else
            {
                if (regex.IsMatch(str) == true)
                {
                    // The typed number must be below the item count, e.g. with 256 items "255" is
                    // accepted and "256" beeps and reverts.
                    if (int.Parse(str) < ((ComboBox)sender).Items.Count)
                    {
                        ((ComboBox)sender).SelectedValue = ((ComboBox)sender).Text;
                    }
                    else
                    {
                        System.Media.SystemSounds.Beep.Play();
                        ((ComboBox)sender).SelectedValue = tempInput;
                    }


                }

                else
                {
                    // Non-numeric or over-long text, for example "12a" or "1234", also falls back
                    // to tempInput, not to the previous selection.
                    System.Media.SystemSounds.Beep.Play();
                    ((ComboBox)sender).SelectedValue = tempInput;
                }
            }

        }
        //Действие при прерии фокуса с комбобоксов с цифровыми данными в случае, если строка пустая

        private void Combo_LostFocus(object sender, RoutedEventArgs e)
        {
            // In the combos filled by the constructor, setting SelectedValue to "0" selects the
            // item "0" at index 0.
            if (((ComboBox)sender).Text == "")
            {
                ((ComboBox)sender).SelectedValue = "0";
            }
            // tempInput becomes "0" whatever the text was, so later bad input reverts to 0.
            tempInput = "0";
        }

        //запись флага checkbox в EEP
        private byte CheckBox_Checked(CheckBox checkbox, bool save, int adress)
        {

            // Both branches do the same work on different arrays: a checked box fills the whole
            // field with ones, 2^count - 1, and an unchecked box clears it.
            if (save == true)
            {
                if (checkbox.IsChecked.Value == true)
                {
                    // Math.Pow returns a double, so 2^count - 1 is worked out in floating point
                    // and then cast to byte; for example, count 1 gives 1 and count 3 gives 7.
                    return ModifyEEPByte(EEPsave[adress], Prop.GetStartBit(checkbox), Prop.GetBitCount(checkbox), (byte)(Math.Pow(2, Prop.GetBitCount(checkbox)) - 1));
                }
                else
                {
                    return ModifyEEPByte(EEPsave[adress], Prop.GetStartBit(checkbox), Prop.GetBitCount(checkbox), 0);
                }

            }
            else
            {
                if (checkbox.IsChecked.Value == true)
                {
                    return ModifyEEPByte(EEPdata[adress], Prop.GetStartBit(checkbox), Prop.GetBitCount(checkbox), (byte)(Math.Pow(2, Prop.GetBitCount(checkbox)) - 1));
                }
                else
                {
                    return ModifyEEPByte(EEPdata[adress], Prop.GetStartBit(checkbox), Prop.GetBitCount(checkbox), 0);
                }
            }

        }

        /// <summary>
        /// Packs a radio button the same way CheckBox_Checked packs a check box. Controls are
        /// packed in tree order, so a later control that shares bits with an earlier one overwrites
        /// them.
        /// </summary>
        private byte RadioButton_Checked(RadioButton radioButton, bool save, int adress)
        {

            if (save == true)
            {
                if (radioButton.IsChecked.Value == true)
                {
                    return ModifyEEPByte(EEPsave[adress], Prop.GetStartBit(radioButton), Prop.GetBitCount(radioButton), (byte)(Math.Pow(2, Prop.GetBitCount(radioButton)) - 1));
                }
                else
                {
                    return ModifyEEPByte(EEPsave[adress], Prop.GetStartBit(radioButton), Prop.GetBitCount(radioButton), 0);
                }
            }
            else
            {
                if (radioButton.IsChecked.Value == true)
                {
                    return ModifyEEPByte(EEPdata[adress], Prop.GetStartBit(radioButton), Prop.GetBitCount(radioButton), (byte)(Math.Pow(2, Prop.GetBitCount(radioButton)) - 1));
                }
                else
                {
                    return ModifyEEPByte(EEPdata[adress],Prop.GetStartBit(radioButton), Prop.GetBitCount(radioButton), 0);
                }
            }
        }

            //модифицирует параметр EEP
        private byte ModifyEEPByte(byte EEP, byte startBit, byte countbits, byte val)
        {
            //попритву двигаем в право EEP  и откидываем лишнее, беря только то, что нам надо
            byte shiftByteOnRight = (byte)(EEP >> (countbits + startBit));

            // Keeps bits below the field, replaces the field with val and keeps bits above it.
            // Example: EEP=0xB6, startBit=2, countbits=3, val=2 gives high 5<<5=160, field 2<<2=8 and low
            // 0xB6&3=2, so 170 (0xAA).
            byte add = 0;
            //формируем битовую маску
            for (int i = 0; i < startBit; i++)
            {
                // Builds the low mask 2^startBit - 1 one bit at a time; for example, startBit 2
                // gives 1 + 2 = 3, and startBit 0 gives 0, keeping no bits below the field.
                add += (byte)Math.Pow(2, i);
            }

            //накладываем битовую маску
            add = (byte)(EEP & add);

            //формируем байт
            EEP = (byte)((val << (startBit)) + (shiftByteOnRight << (countbits + startBit)) + add);
            // val is shifted into place without masking, so it is expected to fit in countbits
            // bits.
            return EEP;
        }

        //Загрузка состояния checkbox из EEP
        private void EEPtoCheckBox(CheckBox checkbox, byte[] EEP)
        {
            //Записываем признаг в CheckBox
            int numb = (EEP[GetEEPAdress(checkbox)] >> Prop.GetStartBit(checkbox));
            // add becomes the field mask 2^count - 1, the same all-ones value written for a
            // checked box; with count 3 the mask is 7, so a field holding 5 reads as unchecked.
            byte add = 0;
            for (int i = 0; i < Prop.GetBitCount(checkbox); i++)
            {
                add += (byte)Math.Pow(2, i);
            };
            numb = (numb & add);
            // The box is checked only when every bit of the field is set, as CheckBox_Checked writes it.
            checkbox.IsChecked = numb == add;
        }

        private void EEPtoRadioButton(RadioButton radioButton, byte[] EEP)
        {
            //Записываем признаг в RadioButton
            int numb = (EEP[GetEEPAdress(radioButton)] >> Prop.GetStartBit(radioButton));
            // Same mask as for check boxes; with count 1 the mask is 1, so a set bit means
            // checked.
            byte add = 0;
            for (int i = 0; i < Prop.GetBitCount(radioButton); i++)
            {
                add += (byte)Math.Pow(2, i);
            };
            numb = (numb & add);
            // Checked only when every bit of the field is set, as RadioButton_Checked writes it.
            if (numb == add) { radioButton.IsChecked = true; } else { radioButton.IsChecked = false; };
        }


        //Действие при выборе в комбобоксе


        private void Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {



        }
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {


        }

        //Загрузка файла данных

        private void LoadButton_Click(object sender, RoutedEventArgs e)
        {
            ToWebSite.Focus();
            this.Cursor = Cursors.Wait;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Data file (*.dat)|*.dat|Все файлы(*.*)|*.*";
            openFileDialog.Title = "Открыть";

            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    //Считывание данных из файла
                    using (FileStream fileStream = System.IO.File.OpenRead(openFileDialog.FileName))
                    using (GZipStream deflateStream = new GZipStream(fileStream, CompressionMode.Decompress))
                    {
                        //Десериализация ArrayList из двоичного файла
                        BinaryFormatter formatter = new BinaryFormatter();
                        // The binder limits the types the formatter will create to those a saved
                        // data list contains.
                        formatter.Binder = new SaveFileBinder();

                        //объект, в который будем загружать данные

                        SaveFileData = (ArrayList)formatter.Deserialize(deflateStream);
                        // The data is read by position: the byte array must be at index 0 and the
                        // note string at index 1. A different type makes the cast throw into the
                        // catch below.
                        EEPsave = (byte[])SaveFileData[0];
                        InfoTextBox.Text = (string)SaveFileData[1];
                    }


                    // The controls are refreshed only after the stream has been read; if
                    // deserialization throws, EEPsave and the controls keep their values.
                    EEPtoItems(MainTab, EEPsave);

                    WriteStatusText("Данные прочитаны из файла: " + openFileDialog.FileName);
                    FileNameLabel.Content = openFileDialog.FileName;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                finally
                {
                    // SaveFileData is shared with saving. It is emptied here, also after a failed
                    // read, so the next save again puts EEPsave at index 0.
                    SaveFileData.Clear();
                }
            }
            this.Cursor = Cursors.Arrow;
            // The info tab is brought to the front whenever the note is non-empty, even if the
            // dialog was cancelled.
            if (InfoTextBox.Text != "")
            {
                InfoTab.IsSelected = true;
            }

        }



        //Действие при нажатии кнопки сохранить

        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            ToWebSite.Focus();
            this.Cursor = Cursors.Wait;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Data file (*.dat)|*.dat|Все файлы(*.*)|*.*";
            saveFileDialog.Title = "Сохранить";
            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    // The controls are packed into EEPsave first, so both the file and the text
                    // code show the current screen.
                    CheckChanged(false, MainTab, true);
                    // LoadButton_Click reads this pair back by position: the image first, then the
                    // note.
                    SaveFileData.Add(EEPsave);
                    SaveFileData.Add(InfoTextBox.Text);

                    using (FileStream fileStream = System.IO.File.Create(saveFileDialog.FileName))
                    using (GZipStream deflateStream = new GZipStream(fileStream, CompressionMode.Compress)) //запись в сжатый файл
                    {
                        //Cериализовать массивы
                        BinaryFormatter formatter = new BinaryFormatter();
                        //Сериализация ArrayList в файл
                        formatter.Serialize(deflateStream, SaveFileData);
                    }

                    WriteStatusText("Данные сохранены в файл: " + saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                finally
                {
                    // Emptying the list, also after a failed write, keeps later saves from stacking
                    // old entries ahead of the new ones.
                    SaveFileData.Clear();
                }
            }
            // Outside user mode the code box is refreshed after every save attempt. After a
            // cancelled dialog it shows the image from the last save, load or code.
            if (!UserMode) { CodeTextBox.Text = ByteArrayToString(EEPsave); }
            this.Cursor = Cursors.Arrow;

        }


        private void Indic_output_Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Keeps Sh5TDCombo in step: a Shleif5Combo index of 4 or more maps to that index minus 3
        /// (5 gives 2), and lower indices give 0.
        /// </summary>
        private void SH5Combo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Shleif5Combo.SelectedIndex >= 4)
            {
                Sh5TDCombo.SelectedIndex = Shleif5Combo.SelectedIndex - 3;
            }
            else
            {
                Sh5TDCombo.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Reverse mapping: a Sh5TDCombo index n of 1 or more selects Shleif5Combo index n + 3 (2
        /// gives 5). Index 0 moves Shleif5Combo from 4 or above back to 1 and leaves 0 to 3 alone.
        /// The two handlers set each other, and the calls stop once an assigned index equals the
        /// current one.
        /// </summary>
        private void Sh5TDCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (Sh5TDCombo.SelectedIndex >= 1)
            {
                Shleif5Combo.SelectedIndex = Sh5TDCombo.SelectedIndex + 3;
            }
            else
            {
                if (Shleif5Combo.SelectedIndex >= 4) { Shleif5Combo.SelectedIndex = 1; }

            }
        }

        private void AdressCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Address 0 is refused: selecting it reselects 1, which raises this handler again with
            // index 1.
            if (AdressCombo.SelectedIndex == 0) { AdressCombo.SelectedIndex = 1; }
            // Each address names three consecutive virtual outputs ending at 3 × address; for
            // example, address 2 gives 4, 5 and 6.
            int numb = AdressCombo.SelectedIndex * 3;
            V1Tab.Header = "Виртуал " + (numb - 2).ToString();
            V1GB1.Header = "Виртуал " + (numb - 2).ToString() + " (сработка - вкл, норма - выкл)";
            V1GB2.Header = "Реакция Виртуал " + (numb - 2).ToString() + " на сработку";
            InversV1Check.Content = "Инверсия выхода Виртуал " + (numb - 2).ToString();
            V1Label.Content = "Задержка включения выхода Виртуал " + (numb - 2).ToString() + " (сек.)";
            V2Tab.Header = "Виртуал " + (numb - 1).ToString();
            V2GB1.Header = "Виртуал " + (numb - 1).ToString() + " (сработка - вкл, норма - выкл)";
            V2GB2.Header = "Реакция Виртуал " + (numb - 1).ToString() + " на сработку";
            InversV2Check.Content = "Инверсия выхода Виртуал " + (numb - 1).ToString();
            V2Label.Content = "Задержка включения выхода Виртуал " + (numb - 1).ToString() + " (сек.)";
            V3Tab.Header = "Виртуал " + (numb).ToString();
            V3GB1.Header = "Виртуал " + (numb).ToString() + " (сработка - вкл, норма - выкл)";
            V3GB2.Header = "Реакция Виртуал " + (numb).ToString() + " на сработку";
            V3Label.Content = "Задержка включения выхода Виртуал " + (numb).ToString() + " (сек.)";
        }

        //Функции для работы с текстового кода.
        public static string ByteArrayToString(byte[] ba)
        {

            // Text code format: Base64 of the Compress output, that is, a four-byte length prefix
            // followed by GZip data.
            return Convert.ToBase64String(Compress(ba));
        }

        public static byte[] StringToByteArray(string code)
        {

            // Invalid Base64 throws FormatException, which ApplyCode catches.
            return Decompress(Convert.FromBase64String(code));
        }




        public static byte[] Compress(byte[] buffer)
        {
            MemoryStream ms = new MemoryStream();
            // leaveOpen is true, so closing the GZip stream flushes every compressed byte while ms
            // stays usable for reading.
            GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true);
            zip.Write(buffer, 0, buffer.Length);
            zip.Close();
            ms.Position = 0;



            byte[] compressed = new byte[ms.Length];
            ms.Read(compressed, 0, compressed.Length);

            // Result layout: bytes 0 to 3 hold the uncompressed length in the machine's byte
            // order, then the GZip data follows; for the eight-byte image the prefix is 8.
            byte[] gzBuffer = new byte[compressed.Length + 4];
            System.Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
            System.Buffer.BlockCopy(BitConverter.GetBytes(buffer.Length), 0, gzBuffer, 0, 4);
            return gzBuffer;
        }

        public static byte[] Decompress(byte[] gzBuffer)
        {
            MemoryStream ms = new MemoryStream();
            // The prefix sizes the output array; input shorter than four bytes makes ToInt32
            // throw, and a negative prefix makes the allocation throw.
            int msgLength = BitConverter.ToInt32(gzBuffer, 0);
            ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

            byte[] buffer = new byte[msgLength];

            ms.Position = 0;
            GZipStream zip = new GZipStream(ms, CompressionMode.Decompress);
            // Read may return fewer bytes than asked, so it is repeated until the buffer is full or
            // the data ends.
            int read = 0;
            int count;
            while (read < buffer.Length && (count = zip.Read(buffer, read, buffer.Length - read)) > 0)
            {
                read += count;
            }

            // If the GZip data holds fewer bytes than the prefix states, the remaining entries
            // stay zero.
            return buffer;
        }




        private void ApplyCodeButton_Click(object sender, RoutedEventArgs e)
        {
            // Only a valid code in user mode enables WriteButton; a failure shows a message and
            // leaves the button as it was.
            if (ApplyCode() == false)
            {
                MessageBox.Show("Некорректная строка кода прошивки!", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                if (UserMode) { WriteButton.IsEnabled = true; };
            }
        }
        private bool ApplyCode()
        {
            bool good = true;
            try
            {
                // EEPsave is replaced first; if EEPtoItems then throws, the new array stays in
                // place and the method returns false.
                EEPsave = StringToByteArray(CodeTextBox.Text);


                //Загружаем данные из EEP в CheckBox и в комбобоксы, для установки значений, взятых из файла
                EEPtoItems(MainTab, EEPsave);

                WriteStatusText("Данные прочитаны из текстового кода прошивки!");
                FileNameLabel.Content = "";
            }
            catch (FormatException)
            { good = false; }
            catch (ArgumentException)
            { good = false; }
            catch (Exception)
            { good = false; }

            // Every exception type maps to false, so bad Base64, bad GZip data and wrong lengths
            // all give the same message.
            return good;
        }


        
            //На цифры
        private void NumberValidationTextInput(object sender, TextCompositionEventArgs e)
        {
            Regex regex = new Regex("[^0-9]+");
            // Handled is set when the typed text contains any character other than 0 to 9, which
            // stops that input.
            e.Handled = regex.IsMatch(e.Text);
        }

        private void RadioButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking a checked radio button unchecks it, so its field can be packed back as
            // zero.
            if (((RadioButton)sender).IsChecked.Value == true)
            {
                ((RadioButton)sender).IsChecked = false;
                e.Handled = true;

            }
            return;
        }

        private void RadioButton_Checked_1(object sender, RoutedEventArgs e)
        {

        }

        private void RadioButton_Unchecked(object sender, RoutedEventArgs e)
        {

        }

        private void zadCheckBox_Click(object sender, RoutedEventArgs e)
        {

        }



    }
}
