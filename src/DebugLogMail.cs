/*
 * Gathers Unity log messages into a shared static text buffer and lets any caller open a mailto
 * link carrying that text as the body.
 */
using System;
using UnityEngine;

public class DebugLogMail : MonoBehaviour {
    static string m_logs;
    static string m_email;

    [SerializeField] public string email = "logs@studio.example"; 
    void Start () {
        // Each Start resets the buffer to a timestamp line, discarding earlier messages.
        m_logs = DateTime.Now.ToString();
        m_logs += "\r\n";
        m_email = email;
        Application.logMessageReceived += HandleLog;
    }

    void OnDestroy () {
        Application.logMessageReceived -= HandleLog;
    }
    
    static void HandleLog (string logString, string stackTrace, LogType type) {
        m_logs = m_logs + type.ToString() + ": " + logString;
        // Only assert, exception and error entries get their stack trace appended.
        if (type == LogType.Assert || type == LogType.Exception || type == LogType.Error)
        {
            m_logs += "  ST:" + stackTrace + "\r\n";
        }
        m_logs += "\r\n";
    }

    public static void SendLogs () {

         // EscapeURL turns spaces into "+", which a mailto body would show literally, so they
         // become %20.
         var escapedBody = WWW.EscapeURL (m_logs).Replace ("+", "%20");
         Application.OpenURL("mailto:" + m_email + "?subject=CXHR_LOG&body=" + escapedBody);
     }
}
