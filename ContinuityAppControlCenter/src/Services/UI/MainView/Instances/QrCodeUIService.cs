/*
 * Relays QR code results from the native connect business layer to the web layer. Init resolves
 * IQrCodeUIService into _qrService and registers this instance with
 * QrCodeConnectBusinessClrWrapper, and after that the two result callbacks arrive. Each callback
 * logs its arguments, then on the UI dispatcher at low priority wraps the result in a
 * CommonBusinessMessage and sends it on the shared MessageToke channel. Exceptions are logged and
 * not rethrown.
 */
using System;
using System.Reflection;
using ContinuityAppSharedLib;
using CommunityToolkit.Mvvm.Messaging;
using ContinuityAppControlCenter.EventMessage;
using ContinuityAppControlCenter.Services.UI.MainView.Interfaces;
using SolleRa;
using Microsoft.Extensions.DependencyInjection;
using static ContinuityAppControlCenter.EventMessage.CommonBusinessMessage;
using ContinuityAppControlCenter.Models.ToastModels;
using static ContinuityAppControlCenter.Helper.EnumDefinition;
using ContinuityAppControlCenter.Helper;
using Microsoft.UI.Dispatching;
using System.Text.Json.Nodes;
using static ContinuityAppControlCenter.Helper.IocHelper;

namespace ContinuityAppControlCenter.Services.UI.MainView.Instances
{
    internal class QrCodeUIService : IQrCodeUIService, QrCodeConnectUIClrWrapper
    {
        /// <summary>
        /// Public and set only by Init; nothing else in this class reads it.
        /// </summary>
        public IQrCodeUIService _qrService;
        public void Init()
        {
            // A failure while resolving or registering is logged at Debug level with its stack
            // trace. If registration did not happen, this instance receives no callbacks.
            try
            {
                _qrService = IocHelper.Services.GetService<IQrCodeUIService>();
                QrCodeConnectBusinessClrWrapper.GetInstance().AddQrCodeUIWrapper(this);
            }
            catch (Exception e)
            {
                LogHelper.Debug(GetType().Name, "catch exception:" + e.Message + ", " + e.StackTrace);
            }
        }

        public void OnGenerateQrCodeResult(int qr_request_id, int err_code, string qr_code)
        {
            LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, qr_request_id: {qr_request_id}, err_code: {err_code}");
            UIDispathHelper.TryEnqueue(() => {
                try
                {
                    var para = new JsonObject
                    {
                        ["qr_code"] = qr_code
                    };
                    // Code carries err_code and Id carries the request id, so the receiver can
                    // match the result to its request. The code itself travels in Param as
                    // {"qr_code":"..."}.
                    var msg = new CommonBusinessMessage
                    {
                        CurBusinessType = BusinessType.PostGenerateQrCodeResultToWeb,
                        Param = para.ToJsonString(),
                        Code = err_code,
                        Id = qr_request_id
                    };
                    WeakReferenceMessenger.Default.Send(msg, CommonBusinessMessage.MessageToke);
                }
                catch (Exception e)
                {
                    LogHelper.Warn(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", exception: " + e.Message);
                }
            }, DispatcherQueuePriority.Low);
        }

        public void OnScanQrCodeResult(int qr_request_id, int err_code, string device_id)
        {
            LogHelper.Debug(GetType().Name, $"-->{MethodBase.GetCurrentMethod().Name}, qr_request_id: {qr_request_id}, err_code: {err_code}, device_id: {device_id}");
            UIDispathHelper.TryEnqueue(() => {
                try
                {
                    // No Param is set; device_id is only logged.
                    var msg = new CommonBusinessMessage
                    {
                        CurBusinessType = BusinessType.PostScanQrCodeResultToWeb,
                        Code = err_code,
                        Id = qr_request_id
                    };
                    WeakReferenceMessenger.Default.Send(msg, CommonBusinessMessage.MessageToke);
                }
                catch (Exception e)
                {
                    LogHelper.Warn(GetType().Name, "-->" + MethodBase.GetCurrentMethod().Name + ", exception: " + e.Message);
                }
            }, DispatcherQueuePriority.Low);
        }
    }
}
