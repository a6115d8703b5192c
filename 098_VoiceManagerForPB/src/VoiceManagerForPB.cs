/*
 * Queues text for speech and speaks it on a timer thread through a SAPI SpVoice. PlaySounds only
 * enqueues; a static timer calls Sound every second, which stops the timer, drains the queue item
 * by item, then restarts it, so only one drain runs at a time. Before each item the speech
 * settings are read again from the XML settings file, so changes saved through the settings dialog
 * apply to the next item. Digits in the text are replaced one by one with Chinese numeral
 * characters before speaking.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using DotNetSpeech;
using System.Threading;

namespace VoiceManagerForPB
{
    public class VoiceManagerForPB
    {
        /// <summary>
        /// Taken only around enqueueing in PlaySounds; Sound dequeues without it and relies on the
        /// queue's own thread safety.
        /// </summary>
        private static object voiceLock = new object();

        /// <summary>
        /// 自动朗读队列
        /// </summary>
        public static ConcurrentQueue<string> autoSoundQueue = new ConcurrentQueue<string>();
        /// <summary>
        /// 播放声音
        /// </summary>
        private static SpVoice vo;
        /// <summary>
        /// 定时器
        /// </summary>
        public static Timer _jobTimer = new Timer(new TimerCallback(Sound), null, 1000, 1000);
        /// <summary>
        /// 设置朗读
        /// </summary>
        public void OpenSetting()
        {
            //打开朗读设置界面
            FrmVoiceSetting fvs = new FrmVoiceSetting();
            fvs.ShowDialog();
        }

        /// <summary>
        /// 播放文本
        /// </summary>
        public void PlaySounds(string soundsText)
        {
            try
            {
                lock (VoiceManagerForPB.voiceLock)
                {
                    // Returns at once; the text is spoken later by Sound, in order of arrival.
                    VoiceManagerForPB.autoSoundQueue.Enqueue(soundsText);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog("朗读文本异常#2", ex);
            }

        }

        /// <summary>
        /// 集合有数据一直播放
        /// </summary>
        /// <param name="obj"></param>
        public static void Sound(object obj)
        {
            // A period of -1 disables the timer while draining, since one Speak call can outlast
            // the one-second interval and an overlapping callback would speak at the same time.
            _jobTimer.Change(-1, -1);
            // Tells the catch block whether the current item was already removed, so a failing
            // item is dropped rather than peeked again on every tick.
            bool itemTaken = false;
            try
            {
                string soundStr = string.Empty;
                while (autoSoundQueue.Count > 0)
                {
                    // Peek, not dequeue: the item stays queued while settings are read, and the
                    // catch block removes it if that reading fails.
                    if (autoSoundQueue.TryPeek(out soundStr))
                    {
                        itemTaken = false;
                        #region 更新语音配置文件
                        Dictionary<string, List<string>> dicParam = null;
                        List<string> noteName = new List<string>();
                        List<string> lconfigValue = new List<string>();
                        noteName.Add("TtsSoundOpen");
                        noteName.Add("TtsSoundSpeed");
                        noteName.Add("TtsSoundType");
                        XmlFile.Read(noteName, out dicParam);
                        // Read returns an empty dictionary when the file is missing, so absent
                        // keys keep the previous Gvar values; when several values exist, the last
                        // one wins.
                        if (dicParam.TryGetValue("ttssoundopen", out lconfigValue))
                        {
                            Gvar.TtsSoundOpen = lconfigValue[lconfigValue.Count - 1] == "1";
                        }
                        if (dicParam.TryGetValue("ttssoundspeed", out lconfigValue))
                        {
                            Gvar.TtsSoundSpeed = SIString.TryInt(lconfigValue[lconfigValue.Count - 1]);
                        }
                        if (dicParam.TryGetValue("ttssoundtype", out lconfigValue))
                        {
                            Gvar.TtsSoundType = lconfigValue[lconfigValue.Count - 1];
                        }
                        int ver1Speed = Gvar.TtsSoundSpeed;
                        // The voice type is stored as index:text, and the part before the first
                        // colon selects the voice, e.g. a stored "2:name" picks entry 2 of the
                        // installed voices.
                        int ver1Type = SIString.TryInt(Gvar.TtsSoundType.Split(':')[0]);
                        #endregion

                        #region 播放音频
                        autoSoundQueue.TryDequeue(out soundStr);
                        itemTaken = true;
                        if (vo == null)
                        {
                            vo = new SpVoice();
                        }
                        // Default flags make Speak synchronous, so the loop waits for each item to
                        // finish before taking the next.
                        SpeechVoiceSpeakFlags SpFlags = SpeechVoiceSpeakFlags.SVSFDefault;
                        vo.Voice = vo.GetVoices("", "").Item(ver1Type);
                        vo.Rate = ver1Speed;
                        string readstr = string.Empty;
                        // Each character goes through NumberToChinese on its own, so "12" is read
                        // digit by digit as 一二, not as a number.
                        for (int i = 0; i < soundStr.Length; i++)
                        {
                            string zk = NumberToChinese(soundStr[i].ToString());
                            if (zk != soundStr[i].ToString())
                            {
                                readstr += zk;

                            }
                            else
                            {
                                readstr += soundStr[i].ToString();
                            }
                        }
                        vo.Speak(readstr.ToString(), SpFlags);
                        LogWriter.WriteInfoLog(string.Format("开始播放4：type : {0}  speed:{1}  text: {2}  ", ver1Type, ver1Speed, readstr));
                        #endregion
                    }
                    // Short pause between items; the loop ends once the queue is empty.
                    System.Threading.Thread.Sleep(100);
                }

            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog("朗读文本异常#1", ex);
                // An exception ends the whole drain; the remaining items wait for the next tick
                // one second later.
                if (!itemTaken)
                {
                    string skipped;
                    autoSoundQueue.TryDequeue(out skipped);
                }
            }
            // Re-arms the one-second timer after success or failure.
            _jobTimer.Change(1000, 1000);
        }  
        /// <summary>
        /// 数字转中文
        /// </summary>
        /// <param name="numberStr">数字</param>
        /// <returns></returns>
        public static string NumberToChinese(string numberStr)
        {
            // A digit's index in Numbers picks the character at the same index in CNumbers, e.g.
            // '7' has index 7 and becomes 七; every other character is kept as it is.
            string Numbers = "0123456789";
            string CNumbers = "零一二三四五六七八九";
            char[] tmpList = numberStr.ToCharArray();
            for (int i = 0; i < tmpList.Length; i++)
            {
                int tmpC = Numbers.IndexOf(tmpList[i]);
                if (tmpC != -1) tmpList[i] = CNumbers.ToCharArray()[tmpC];
            }
            Numbers = null;
            CNumbers = null;
            return new string(tmpList);
        } 
    }
}
