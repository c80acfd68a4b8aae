using System;
using System.Globalization;
using System.Reflection;

using ParentsApp.Services;

using Microsoft.Maui.Controls;


namespace ParentsApp.Helpers;

/// <summary>
/// Page helper, support navigate from main page to sub page
/// </summary>
public static class PageHelper
{
    /// <summary>
    /// create page instance, use the ViewModel name to find
    /// ex: find ViewModel name is ChildPosViewModel, it will create instance of ChildPosPage
    /// </summary>
    /// <param name="viewModelType"></param>
    /// <param name="parameter"></param>
    /// <returns></returns>
    public static Page CreatePage(Type viewModelType, object parameter)
    {
        // Maps a view model to its page by type name.
        Type pageType = PageHelper.GetPageTypeForViewModel(viewModelType);
        if (pageType == null)
        {
            // Thrown when no page type matches the name.
            throw new Exception($"cannnot locate page type for {viewModelType}");
        }

        // Needs a public parameterless constructor. parameter is not used, and a non-Page type
        // gives null.
        return Activator.CreateInstance(pageType) as Page;
    }

    /// <summary>
    /// get the target page type
    /// use the current assembly
    /// </summary>
    /// <param name="viewModelType"></param>
    /// <returns></returns>
    public static Type GetPageTypeForViewModel(Type viewModelType)
    {
        // Removes every "Model" in the full name, namespace included; for example
        // ViewModels.ChildPosViewModel becomes Views.ChildPosView.
        var viewName = viewModelType.FullName.Replace("Model", string.Empty);
        // The page is looked up only in the view model's own assembly.
        var viewAssemblyName = viewModelType.GetTypeInfo().Assembly.FullName;
        // Type.GetType returns null when nothing matches.
        var viewType = Type.GetType(string.Format(CultureInfo.InvariantCulture, "{0}, {1}", viewName, viewAssemblyName));
        return viewType;
    }
}
