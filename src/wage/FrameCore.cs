/*
 * Gives one shared entry point to the view, message, model and event managers and to HTTP
 * commands, forwarding each call to the matching singleton. advanceTime and timeRun tick the
 * message, view and model managers in that order. timeRun also sends command 2001 on every second
 * call.
 */
using System;
using System.Collections.Generic;
namespace wage
{
    public class FrameCore
    {
        /// <summary>
        /// This field is public, so it can be set or cleared directly; instance only creates a new
        /// one when it is null.
        /// </summary>
        public static FrameCore _instance;

        public static FrameCore instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new FrameCore();
                }
                return _instance;
            }
        }

        public ViewManager View
        {
            get
            {
                return ViewManager.instance;
            }
        }

        public MsgManager Msg
        {
            get
            {
                return MsgManager.instance;
            }
        }

        public ModelManager Model
        {
            get
            {
                return ModelManager.instance;
            }
        }

        public EventManager Event
        {
            get
            {
                return EventManager.instance;
            }
        }

        public void openView<T>() where T : ViewBase, new()
        {
            this.View.openView<T>();
        }

        public void closeView<T>()
        {
            this.View.closeView<T>();
        }

        public void addEvent(string eventName, Action<FrameEvent> callBack)
        {
            this.Event.addEvent(eventName, callBack);
        }

        public void removeEvent(string eventName, Action<FrameEvent> callBack)
        {
            this.Event.removeEvent(eventName, callBack);
        }

        public void dispatchEvent(string eventName, object data = null)
        {
            this.Event.dispatchEvent(eventName, data);
        }

        public void call(string cmd, Dictionary<string, string> data = null, Action callBack = null, Action error = null)
        {
            HttpManage.instance.execute(cmd, data, callBack, error);
        }

        public void advanceTime(int time)
        {
            this.Msg.advanceTime(time);
            this.View.advanceTime(time);
            this.Model.advanceTime(time);
        }

        /// <summary>
        /// Counts timeRun calls for the periodic request.
        /// </summary>
        private int index;//计数

        /// <summary>
        /// Number of calls between 2001 requests: with 2, index values 2, 4 and 6 send and 1, 3 and
        /// 5 do not. The request goes through HttpManage, which skips a repeat of 2001 sent within
        /// 0.5 seconds.
        /// </summary>
        private int TimeOut = 2;

        public void timeRun()
        {
            Msg.timeRun();
            View.timeRun();
            Model.timeRun();

            index++;
            if (index % TimeOut == 0)
            {
                HttpManage.instance.execute("2001");
            }
        }
    }
}
