/*
 * Contract for reporting viewed screens, by name or by id and name, and for sending user
 * identification attributes as a dictionary.
 */
using System.Collections.Generic;

namespace ParentsApp.Services.Calmerex;

public interface ICalmerexService
{
    void View(string viewName);
    void ViewIdName(string viewId, string viewName);

    void Identify(Dictionary<string, object> dic);
}
