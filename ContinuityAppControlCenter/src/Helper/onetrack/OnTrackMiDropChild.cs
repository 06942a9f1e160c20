/*
 * Sends analytics events for the file-transfer pages through the OneTrack wrapper. Each method
 * builds a property set that starts with a fixed tip id from CreateEventProperty, adds its own
 * fields, and then tracks one named event: expose, leave, send, end_send or click. The shared
 * Instance is created on first access.
 */
using ContinuityAppSharedLib;
using SolleRa.event_track_wrapper;

namespace ContinuityAppControlCenter.Helper.onetrack
{
    public class OnTrackMiDropChild
    {
        /// <summary>
        /// Filled by Instance on its first access and reused after that.
        /// </summary>
        private static OnTrackMiDropChild _instance;
        public string Source { get; set; }

        public static OnTrackMiDropChild Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new OnTrackMiDropChild();
                }
                return _instance;
            }
        }

        public void OnExposeMiDropFuncPage(string source)
        {
            TrackEventPropertiesWrapper properties = CreateEventProperty("1881.1.0.1.45579");
            properties.AddProperty("source", source);
            //曝光 触发
            OneTrackWrapper.GetInstance().TrackEvent("expose", properties);
        }

        //透传功能-离开
        public void OnLeaveMiDropFuncPage(
        int TransportablePcQuantity, int TransportablePhoneQuantity, int TransportablePadQuantity, string source)
        {
            TrackEventPropertiesWrapper properties = CreateEventProperty("1881.0.0.0.45580");
            // Device counts are widened to long before being added as properties.
            properties.AddProperty("transportable_pc_quantity", (long)TransportablePcQuantity);
            properties.AddProperty("transportable_phone_quantity", (long)TransportablePhoneQuantity);
            properties.AddProperty("transportable_pad_quantity", (long)TransportablePadQuantity);
            properties.AddProperty("source", source);

            OneTrackWrapper.GetInstance().TrackEvent("leave", properties);
        }

        //只要开始拖拽，不管拖到哪个区域，就打linsk点
        public void OnDropFile(string sendway, string source)
        {
            TrackEventPropertiesWrapper properties = CreateEventProperty("1881.0.0.0.45581");
            properties.AddProperty("send_way", sendway);
            properties.AddProperty("source", source);

            OneTrackWrapper.GetInstance().TrackEvent("send", properties);
        }

        /// <summary>
        /// Reports a finished send with its duration and transfer rate passed through as doubles,
        /// without conversion.
        /// </summary>
        public void OnDropEnd(string sendway, double duration, double transmissionrate, string source)//send_way, duration, transmission_rate
        {
            TrackEventPropertiesWrapper properties = CreateEventProperty("1881.0.0.0.45582");
            properties.AddProperty("send_way", sendway);
            properties.AddProperty("duration", duration);
            properties.AddProperty("transmission_rate", transmissionrate);
            properties.AddProperty("source", source);

            OneTrackWrapper.GetInstance().TrackEvent("end_send", properties);
        }

        //正常进入接收文件页面

        public void OnExposeMiDropReceivePage()
        {
            // This page's expose event carries only the tip id, with no source property.
            TrackEventPropertiesWrapper properties = CreateEventProperty("1881.1.0.1.45583");
            //曝光 触发
            OneTrackWrapper.GetInstance().TrackEvent("expose", properties);
        }

        /// <summary>
        /// click_content carries whatever string the caller passes to describe the clicked item.
        /// </summary>
        public void OnClickMiDropReceivePage(string clickcontent)
        {
            TrackEventPropertiesWrapper properties = CreateEventProperty("1881.1.0.1.45584");
            properties.AddProperty("click_content", clickcontent);
            OneTrackWrapper.GetInstance().TrackEvent("click", properties);
        }

        /// <summary>
        /// Every event begins with its tip id, which tells events apart when several methods share
        /// an event name such as expose.
        /// </summary>
        private TrackEventPropertiesWrapper CreateEventProperty(string tip)
        {
            TrackEventPropertiesWrapper eventProperties = new TrackEventPropertiesWrapper();
            eventProperties.AddProperty("tip", tip);
            return eventProperties;
        }
    }
}
