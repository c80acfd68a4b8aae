using ParentsApp.Common;
using ParentsApp.ViewModels.Base;
using System;
using static ParentsApp.Common.Const;
using ParentsApp.Common.TypeEnum;
using ParentsApp.Models.Home;
using ParentsApp.Core.Views.Common;
using ParentsApp.Exceptions;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Core.Views.News;
using ParentsApp.Core.Views.News.TabII;

using Microsoft.Maui.Controls;
using CommunityToolkit.Maui.Views;
using ParentsApp.Core.Views.PopUp;
using ParentsApp.Core.Views.PopUp.TabII;

namespace ParentsApp.ViewModels
{
    /// <summary>
    /// Plain settings holder for the news screen; both flags start false and are set by whoever
    /// creates it.
    /// </summary>
    public class NewsViewModelData
    {
        public Boolean IsMinimumInit { get; set; }

        public bool IsCommunityPushNotification { get; set; }

        public NewsViewModelData()
        {
        }
    }
}
