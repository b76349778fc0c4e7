/*
 * Saves a CnaValue to an XML file and reloads it with XmlSerializer, first copying the model code
 * and the given camera number into plain fields. Separate DispatcherTimer Tick handlers each stop
 * their own timer once, then clear one transient indicator or reset the recalled standard-file
 * number.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Threading;
using System.Windows;
using System.ComponentModel;

namespace Telririx.Common.CnaClassLibrary
{
    public partial class CnaValue : INotifyPropertyChanged
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to build instances in
        /// Deserialize, so this one delegates to the other constructor with null.
        /// </summary>
        public CnaValue() : this(null)
        { }

        /// <summary>
        /// 現在の状態をXML保存する
        /// </summary>
        public void Serialize(string file_name, int cameraNumber, string comment)
        {
            FileStream fs = null;

            try
            {
                // The model code is copied only when it is valid; otherwise m_extModelCode keeps
                // whatever it already held and is written out as it is.
                if (this.ExtModelCode.m_valid)
                {
                    this.m_extModelCode = this.ExtModelCode.m_value;
                }

                // The caller's camera number always replaces the stored one before writing.
                this.m_cameraNumber = cameraNumber;

                XmlSerializer xs = new XmlSerializer(typeof(CnaValue));
                // FileMode.Create makes a new file or truncates an existing one, so an earlier
                // save at the same path is overwritten.
                fs = new FileStream(file_name, FileMode.Create);
                xs.Serialize(fs, this);
            }
            catch
            {
                // The bare throw passes the exception on with its original stack trace, and the
                // finally block still closes the stream.
                throw;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        public static CnaValue Deserialize(string file_name)
        {
            CnaValue inst = null;

            FileStream fs = null;

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(CnaValue));
                // FileShare.Read lets other readers keep the file open during the load but refuses
                // concurrent writers.
                fs = new FileStream(file_name, FileMode.Open, FileAccess.Read, FileShare.Read);
                inst = xs.Deserialize(fs) as CnaValue;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }
            }

            return inst;
        }

        /// <summary>
        /// The sender must be the DispatcherTimer this handler is attached to; stopping it first
        /// makes each timer fire once before the indicator is cleared on the dispatcher thread.
        /// </summary>
        private void Call_Tick(object obj, EventArgs e)
        {
            (obj as DispatcherTimer).Stop();

            this.Call = false;
        }

        private void TallyR_Tick(object obj, EventArgs e)
        {
            (obj as DispatcherTimer).Stop();

            this.TallyR = false;
        }

        private void TallyG_Tick(object obj, EventArgs e)
        {
            (obj as DispatcherTimer).Stop();

            this.TallyG = false;
        }

        private void TallyY_Tick(object obj, EventArgs e)
        {
            (obj as DispatcherTimer).Stop();

            this.TallyY = false;
        }

        private void StandardfileRecalledNo_Tick(object obj, EventArgs e)
        {
            (obj as DispatcherTimer).Stop();

            // The current value is taken, set to 0 and marked valid, then assigned back so that
            // the property setter runs with the reset value.
            CnaByteValue target = this.StandardfileRecalledNo;

            target.m_value = 0;
            target.m_valid = true;

            this.StandardfileRecalledNo = target;
        }
    }
}
