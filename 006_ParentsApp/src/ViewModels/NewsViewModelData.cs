/*
 * Carries two settable boolean flags with no logic of its own; the empty constructor leaves both
 * false, so any caller must set them after construction.
 */
using ParentsApp.Common;
using ParentsApp.ViewModels.Base;
using System;
using static ParentsApp.Common.Const;
using static ParentsApp.Common.TypeEnum;
using ParentsApp.Models.Home;
using ParentsApp.Exceptions;
using CommunityToolkit.Mvvm.Messaging;

using Microsoft.Maui.Controls;
using CommunityToolkit.Maui.Views;

namespace ParentsApp.ViewModels
{
    public class NewsViewModelData
    {
        public Boolean IsMinimumInit { get; set; }

        public bool IsCommunityPushNotification { get; set; }

        public NewsViewModelData()
        {
        }
    }
}
