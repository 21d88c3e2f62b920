/*
 * Polls a PLC request flag and, when it reads 1, clears it, grabs an image, runs the positioning
 * station on it, and writes the first result's coordinates plus a status code (1 success, 2
 * failure) back to the PLC. Execute returns null when no request is pending, false when a
 * component is missing or an exception escapes, and true after a handled request.
 * GetToolComponents looks up the PLC, TCP client and station once and caches them in fields.
 * positionResult is set by Execute and read by the send methods, so they only make sense after a
 * station run.
 */
using System;
using System.Linq;
using AT.Librarys.Container;
using static AT.Librarys.Container.DS;
using AT.Librarys.Container.Toolkit;
using AT.Librarys.Container.Toolkit.Communication;
using AT.Librarys.Container.Toolkit.Vision;
using AT.Librarys.Container.Device;
using AT.Librarys.Container.Service;
using AT.Librarys.Container.Station;

public class ScriptStation : ScriptBase {
    private ICommPLC commPLC = null;
    private ITCPClient tCPClient = null;
    private IPositionStation positionStation = null;
    private PositionResult positionResult = null;
    private string receiveAdress = "D9004";
    private string resultAdress = "D9005";
    private string x_Adress = "D9500";
    private string y_Adress = "D9510";
    private string u_Adress = "D9520";

    public override bool? Execute() {
        bool requested = false;
        try {
            if (!GetToolComponents()) return false;

            // The read value is compared as text, so anything other than "1" counts as no request
            // and returns null without touching the PLC.
            if (commPLC.Read(CommDataType.Int16, receiveAdress).ToString() != "1") return null;
            // The flag is cleared before processing, so a failure later does not cause the same
            // request to be handled twice. From here on, requested lets the catch report the
            // failure to the PLC.
            commPLC.Write(CommDataType.Int16, receiveAdress, "0");
            requested = true;

            var image = positionStation.GrabImage.Grab(0);
            positionStation.WindowImage.ShowImage(image);
            positionResult = positionStation.Execute("SN", image);

            // A null result and a result with IsSucceed false both take the failure path.
            if (positionResult?.IsSucceed ?? false) {
                SendResultsToPLC(true);
            }
            else {
                SendResultsToPLC(false);
            }            
        } catch (Exception ex) {
            NotifyGError(ex.ToString());
            //请求标志已清零: 告诉PLC失败
            if (requested) SendResultsToPLC(false);
            return false;
        }
        return true;
    }

    private bool GetToolComponents() {
        // The ??= lookup runs only while the field is still null; once found, the instance is
        // reused on every later call.
        commPLC ??= Container.Get<ICommPLC>("前段PLC");
        if (commPLC == null) {
            NotifyGError("获取工具失败:前段PLC");
            return false;
        }

        // Checked on every call, so a dropped connection is reopened before the next poll.
        if (!commPLC.Connected) {
            commPLC.Connect();
        }

        tCPClient ??= Container.Get<ITCPClient>("撕膜区机器人");
        if (tCPClient == null) {
            NotifyGError("获取工具失败:撕膜区机器人");
            return false;
        }

        positionStation ??= Container.Get<IPositionStation>("01撕膜区入料定位");
        if (positionStation == null) {
            NotifyGError("获取工位失败:01撕膜区入料定位");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Sends "row;column;0;angle" with CRLF over TCP and waits for the reply. The PLC gets 1 only
    /// if the reply contains "OK", and 2 otherwise.
    /// </summary>
    private void SendResults(bool results) {
        try {
            if (results) {
                var str_text= $"{positionResult.Items[0].Machine.Point.Row:0.000};{positionResult.Items[0].Machine.Point.Column:0.000};0;{positionResult.Items[0].Machine.Angle:0.000}";
                var ret = tCPClient.SendWait(str_text + "\r\n");
                NotifyGAdd(positionStation.StationName + "结果已发送给机器人:指令" + str_text );

                if (ret.Contains("OK"))
                {
                    commPLC.Write(CommDataType.Int16, resultAdress, "1");
                    NotifyGAdd(positionStation.StationName + $"OK，发送PLC地址{resultAdress}，写1");
                }
                else
                {
                    commPLC.Write(CommDataType.Int16, resultAdress, "2");
                    NotifyGAdd(positionStation.StationName + $"机器人接收数据不返回OK，发送PLC地址{resultAdress}，写2");
                }
            }
            else {
                commPLC.Write(CommDataType.Int16, resultAdress, "2");
                NotifyGAdd(positionStation.StationName + $"处理结果失败，发送PLC地址{resultAdress}，写2");
            }
        }
        catch (Exception exc)
        {
            commPLC.Write(CommDataType.Int16, resultAdress, "2");
            NotifyGError(exc.Message);
            NotifyGAdd(positionStation.StationName + $"发送数据抛异常，发送PLC地址{resultAdress}，写2");
        }        
    }

    private void SendResultsToPLC(bool results)
    {
        try
        {
            if (results)
            {
                // Only Items[0] is used. Empty Items throws here and is caught, so the PLC gets 2.
                var str_text = $"{positionResult.Items[0].Machine.Point.Row:0.000};{positionResult.Items[0].Machine.Point.Column:0.000};0;{positionResult.Items[0].Machine.Angle:0.000}";

                // Each value is written as a three-decimal string, e.g. a Row of 12.3456 is sent
                // as "12.346".
                commPLC.Write(CommDataType.Float, x_Adress, positionResult.Items[0].Machine.Point.Row.ToString("0.000"));
                commPLC.Write(CommDataType.Float, y_Adress, positionResult.Items[0].Machine.Point.Column.ToString("0.000"));
                commPLC.Write(CommDataType.Float, u_Adress, positionResult.Items[0].Machine.Angle.ToString("0.000"));
                // The status is written after the three coordinates, so by the time the PLC reads
                // 1 they are already in place.
                commPLC.Write(CommDataType.Int16, resultAdress, "1");

                NotifyGAdd(positionStation.StationName + "OK，发送PLC地址" + resultAdress + "，写1,坐标：" + str_text);
            }
            else
            {
                commPLC.Write(CommDataType.Int16, resultAdress, "2");
                NotifyGAdd(positionStation.StationName + $"处理结果失败，发送PLC地址{resultAdress}，写2");
            }
        }
        catch (Exception exc)
        {
            // If this write throws too, the exception reaches Execute's catch, which writes 2
            // again because requested is true.
            commPLC.Write(CommDataType.Int16, resultAdress, "2");
            NotifyGError(exc.Message);
            NotifyGAdd(positionStation.StationName + $"发送数据抛异常，发送PLC地址{resultAdress}，写2");
        }
    }

}
