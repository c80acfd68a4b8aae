/*
 * Sends screen-view and user-attribute events to the tracking library's static Tracker. Each
 * method catches every exception, so a tracking failure does not reach the caller.
 */
using IO.Calmerex.Android.Tracking;
using ParentsApp.Services.Calmerex;
using System.Collections.Generic;

namespace ParentsApp.Droid.Services.Calmerex
{
    // カルテ計測クラス
    public class CalmerexService : ICalmerexService
    {
        // viewメソッドを直接叩く
        public void View(string viewName)
        {
            try
            {
                Tracker.View(viewName);
            }
            catch (System.Exception)
            {
               
            }
            
        }
        
        // viewメソッドを経由して、IDと名前が必須要素のビュー計測を行う
        public void ViewIdName(string viewId, string viewName)
        {
            try
            {
                // The view is recorded under one combined name. For example, viewId "12" and
                // viewName "Top" give "12_Top", and a null part adds nothing, giving "_Top".
                var value = viewId + "_" + viewName;
                View(value);
            }
            catch (System.Exception)
            {
               
            }
        }

        // identify（ユーザー属性を登録）メソッドを経由して、会員 or 非会員を登録する 
        public void Identify(Dictionary<string, object> dic)
        {
            try
            {
                Tracker.Identify(dic);
            }
            catch (System.Exception)
            {
                
            }
        }
    }
}
