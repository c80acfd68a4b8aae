/*
 * Drives the bottom sheets that sit over a web view on this page: a sheet for when there are no
 * comments, the comment list sheet, a comment-posting sheet and a sort-order sheet. The view model
 * calls back into the page through delegates set in the constructor. InitializeModalInfo must run
 * first, after the page has a size, because it builds the per-sheet position tables that every
 * later move reads. ControlledDisplayingModal fetches comments for a requested state;
 * MoveBottonModal then animates each sheet to its table entry for that state and records the
 * offset in previousTransition. OnPanUpdated drags the active sheet from that offset and, on
 * release, either treats a fast movement as a flick or snaps to the nearest table position,
 * feeding the result back into ControlledDisplayingModal.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using ParentsApp.Common;
using ParentsApp.Controls;
using ParentsApp.Services;
using ParentsApp.Services.Crashlytics;
using ParentsApp.ViewModels;
using ParentsApp.Views.Base;
using System.Reflection.Metadata;
using CommunityToolkit.Mvvm.Messaging;
using ParentsApp.Views.Comment;

namespace ParentsApp.Views;

public partial class CommentWebView : AbstructWebView
{
	/// <summary>
	/// Fixed sheet sizes and offsets in device-independent units. ZeroCommentHeight and
	/// CommentSortHeight each serve as both the open position and the swipe limit of their sheet.
	/// CommentSectionPosition is the comment list sheet's open, non-full position.
	/// </summary>
	const int ZeroCommentHeight = 166; // モーダルシート非表示
    const int CommentSectionHeight = 148; // アドバイス
    const int CommentSectionPosition = 128;

    /// <summary>
    /// Subtracted from the page height to get the full-open height of the comment list sheet;
    /// CommentPostHeightFromCommentList is then subtracted again for the posting sheet.
    /// </summary>
    const int CommentListHeightFromTop = 56; // モーダルシートのスワイプ部分からヘッダー部分までの高さ
    /// <summary>
    /// Drag strip height when the comment list sheet is fully open or the posting sheet is open;
    /// SwipeBarHeight plays the same role for the open sort sheet.
    /// </summary>
    const int HeaderHeight = 64;
    const int SwipeBarHeight = 24;
    const int CommentPostHeightFromCommentList = 32; // モーダルシート最上部からコメント入力欄までの高さ

    const int CommentSortHeight = 190;

    /// <summary>
    /// Indexes into ModalYPos and RecognizerHeight. The comment list sheet has all three entries;
    /// the other sheets have only the first two.
    /// </summary>
    const int ClosedModal = 0;  //モーダルシート非表示
    const int OpenModal = 1;    // 画面下部までのモーダルシートを表示
    const int FullOpenModal = 2;    // フルスクリーン表示のモーダルシートを表示
    /// <summary>
    /// Number of most recent pan samples kept for flick detection; speed is measured from the
    /// oldest to the newest of them.
    /// </summary>
    const int PanCalcCount = 3;
    /// <summary>
    /// Flick threshold in units per millisecond; a release slower than this snaps to the nearest
    /// position instead.
    /// </summary>
    const double FlickSpeedLine = 1.5;

    readonly Easing animationEasing = Easing.SinInOut;
    readonly uint animationLength = 150;

    /// <summary>
    /// Offset of the active sheet at its last settled state, stored as the negative of its
    /// ModalYPos entry so that a pan can add TotalY to it; zero until the first move.
    /// </summary>
    int previousTransition = 0;
    /// <summary>
    /// Added to the Y of every drag strip animation; stays zero off iOS.
    /// </summary>
    int iOSBottomSafeAreaHeightForGestureRecognizer = 0;

    ModalInfoModel zeroCommentModalInfo;
    ModalInfoModel commentModalInfo;
    ModalInfoModel postCommentModalInfo;
    ModalInfoModel commentSortModalInfo;

    CommentWebViewModel viewModel;
    List<PanPositionModel> panPosition;

    /// <summary>
    /// Geometry for one sheet. ModalYPos holds its height above the page bottom for each state
    /// index, RecognizerHeight holds the drag strip height for the same index, and MaxSwipeYPos is
    /// the highest a drag may lift it.
    /// </summary>
    class ModalInfoModel
    {
        public int MaxSwipeYPos { get; set; }
        public int[] ModalYPos { get; set; }
        public int[] RecognizerHeight { get; set; }
        public Grid BottomModal { get; set; }
        public Grid GestureRecognizer { get; set; }
    }

    /// <summary>
    /// One pan sample: the gesture's TotalY and the local time it was seen.
    /// </summary>
    class PanPositionModel
    {
        public double PosY { get; set; }
        public DateTime Time { get; set; }
    }

    enum FlickState
    {
        None = 0,
        Up = 1,
        Down = 2
    }

    /// <summary>
    /// Requires the XAML BindingContext to be a CommentWebViewModel, since the cast result is used
    /// without a null check; the four callbacks let the view model trigger sheet layout and
    /// movement in this page.
    /// </summary>
    public CommentWebView()
    {
        InitializeComponent();
        base.Initialize(webView);

        viewModel = BindingContext as CommentWebViewModel;
        viewModel.OnInitializingCommentWebViewModel = OnInitializingCommentWebViewModel;
        viewModel.OnLooseFocusFromInputView = LooseFocusFromInputView;
        viewModel.OnControlledDisplayingModal = ControlledDisplayingModal;
        viewModel.OnInitializeModalInfo = InitializeModalInfo;

        if (DeviceUtils.IsIOS())
        {
            // Fetched only on iOS and truncated to int.
            iOSBottomSafeAreaHeightForGestureRecognizer = (int)DependencyService.Get<IDeviceSafeInsetsService>().GetSafeAreaBottom();
        }
    }

    /// <summary>
    /// Builds the position tables for all four sheets from the current page size, then opens the
    /// requested state. It reads this.Height and this.Width, so it must run after layout. Example
    /// on Android with a page height of 800: commentHeight = 800 - 56 = 744, so the list sheet's
    /// positions are [0, 128, 744] and the posting sheet's are [0, 712].
    /// </summary>
    public async Task<bool> InitializeModalInfo(CommentModalDisplayStatusEnum displayStatus)
    {
        // On iOS the closed position is negative. MoveBottomModalAnimation turns it into a
        // positive offset that pushes a closed sheet that far below the page bottom.
        int transConst = 0;
        if (DeviceUtils.IsIOS())
        {
            transConst = -Const.IOS_SAFEAREA_BOTTOM;
        }

        // コメントなし時のモーダルシート情報
        zeroCommentModalInfo = new ModalInfoModel
        {
            MaxSwipeYPos = ZeroCommentHeight,
            ModalYPos = [transConst, ZeroCommentHeight],
            RecognizerHeight = [transConst, ZeroCommentHeight],
            BottomModal = ZeroCommentBottomModal,
            GestureRecognizer = ZeroCommentGestureRecognizer
        };
        (ZeroCommentBottomModal.Children[0] as ZeroCommentBottomModal).SetModalHeight(ZeroCommentHeight);
        (ZeroCommentGestureRecognizer.Children[0] as ZeroCommentGestureRecognizer).SetModalHeight(ZeroCommentHeight);

        // コメントリストのモーダルシート情報
        int commentHeight = (int)this.Height - CommentListHeightFromTop;
        if (DeviceUtils.IsIOS())
        {
            commentHeight += Const.IOS_STATUS_BAR;        // コメントリストのモーダルシートを、上はステータスバー分は重なるまで大きくするため
            commentHeight -= Const.IOS_SAFEAREA_BOTTOM;   // iOSのセーフエリア分は、重なる必要がないから戻している
        }
        commentModalInfo = new ModalInfoModel
        {
            MaxSwipeYPos = commentHeight,
            ModalYPos = [transConst, CommentSectionPosition, commentHeight],
            RecognizerHeight = [transConst, CommentSectionPosition, HeaderHeight],
            BottomModal = CommentBottomModal,
            GestureRecognizer = CommentGestureRecognizer
        };
        CommentBottomModal commentModal = CommentBottomModal.Children[0] as CommentBottomModal;
        // The first argument is 0 here and in the full-open state, and CommentSectionHeight in the
        // open state set by MoveBottonModal.
        commentModal.SetModalSize(0, commentHeight, (int)this.Width);
        (commentModal.FindByName("CommentListView") as ListView).ItemAppearing += async (sender, e) =>
        {
            // Each list item that appears passes its index to LoadNextCommentListAsync as the list
            // scrolls.
            await viewModel.LoadNextCommentListAsync(e.ItemIndex);
        };

        // コメント投稿のモーダルシート情報
        int postHeight = commentHeight - CommentPostHeightFromCommentList;
        postCommentModalInfo = new ModalInfoModel
        {
            MaxSwipeYPos = postHeight,
            ModalYPos = [transConst, postHeight],
            RecognizerHeight = [transConst, HeaderHeight],
            BottomModal = CommentPostModal,
            GestureRecognizer = CommentPostGestureRecognizer
        };
        (CommentPostModal.Children[0] as PostCommentModal).SetModalHeight(postHeight);

        // コメント並び順のモーダルシート情報
        commentSortModalInfo = new ModalInfoModel
        {
            MaxSwipeYPos = CommentSortHeight,
            ModalYPos = [transConst, CommentSortHeight],
            RecognizerHeight = [transConst, SwipeBarHeight],
            BottomModal = CommentSortModal,
            GestureRecognizer = CommentSortGestureRecognizer
        };
        (CommentSortModal.Children[0] as CommentSortModal).SetModalHeight(CommentSortHeight);

        // The result is that of ControlledDisplayingModal, so false means the comment fetch did
        // not succeed or something threw.
        return await ControlledDisplayingModal(displayStatus);
    }


    /// <summary>
    /// Central state change. It marks the view model busy, drops keyboard focus from the posting
    /// sheet and fetches comments for the requested state, and only then moves the sheets, so a
    /// failed fetch leaves them where they were. Returns false when GetComment returns false or
    /// anything throws; exceptions go to the view model's HandleException, and IsBusy is cleared in
    /// every case.
    /// </summary>
    public async Task<bool> ControlledDisplayingModal(CommentModalDisplayStatusEnum displayStatus)
    {
        try
        {
            viewModel.IsBusy = true;

            LooseFocusFromInputView();

            if (!await viewModel.GetComment(displayStatus))
            {
                return false; // 通信失敗
            }

            // The zero-comment sheet has no full-open position, and MoveBottonModal does nothing
            // to it for OpenList, so that request is turned into OpenSection.
            if (viewModel.IsZeroComment && displayStatus == CommentModalDisplayStatusEnum.OpenList)
            {
                displayStatus = CommentModalDisplayStatusEnum.OpenSection;
            }

            int displayStatusIndex = (int)displayStatus;
            // Stored before the move so that later pans and LooseFocusFromInputView see the new
            // state.
            viewModel.ModalDisplayStatus = displayStatus;
            MoveBottonModal(displayStatusIndex);
            // Exactly one of the zero-comment and comment list sheets stays visible, together with
            // its drag strip.
            if (viewModel.IsZeroComment)
            {
                ZeroCommentBottomModal.IsVisible = true;
                ZeroCommentGestureRecognizer.IsVisible = true;
                CommentBottomModal.IsVisible = false;
                CommentGestureRecognizer.IsVisible = false;
            }
            else
            {
                ZeroCommentBottomModal.IsVisible = false;
                ZeroCommentGestureRecognizer.IsVisible = false;
                CommentBottomModal.IsVisible = true;
                CommentGestureRecognizer.IsVisible = true;
            }

            // Runs after the move so the overlays follow the state the view model now reports.
            await ControlledVisibleBackGround();

            return true;
        }
        catch(Exception ex)
        {
            await viewModel.HandleException(ex);
            return false; // 通信失敗
        }
        finally
        {
            viewModel.IsBusy = false;
        }
    }

    /// <summary>
    /// Acts only when the posting sheet is the current state; the null-conditional skips the call
    /// if its first child is not a PostCommentModal.
    /// </summary>
    public void LooseFocusFromInputView()
    {
        if (viewModel.ModalDisplayStatus == CommentModalDisplayStatusEnum.OpenCommentPost)
        {
            (CommentPostModal.Children[0] as PostCommentModal)?.LooseFocusFromInputView();
        }
    }


    /// <summary>
    /// Syncs each of the three background overlays to its view model flag, touching only those
    /// whose visibility differs. Showing makes an overlay visible first and starts its fade-in
    /// without waiting. Hiding awaits the fade-out and only then sets IsVisible false, so the fade
    /// is seen. Hides run one after another, each taking animationLength.
    /// </summary>
    async Task ControlledVisibleBackGround()
    {
        if (viewModel.IsVisibleCommentList != BackgroundCommentList.IsVisible)
        {
            if (viewModel.IsVisibleCommentList)
            {
                BackgroundCommentList.IsVisible = true;
                BackgroundCommentList.FadeTo(Const.VISIBLE_OPACITY_CLEAR_OBJECT, animationLength, animationEasing);
            }
            else
            {
                await BackgroundCommentList.FadeTo(Const.HIDDEN_OPACITY, animationLength, animationEasing);
                BackgroundCommentList.IsVisible = false;
            }
        }

        if (viewModel.IsVisibleCommentPost != BackgroundPostComment.IsVisible)
        {
            if (viewModel.IsVisibleCommentPost)
            {
                BackgroundPostComment.IsVisible = true;
                BackgroundPostComment.FadeTo(Const.VISIBLE_OPACITY_CLEAR_OBJECT, animationLength, animationEasing);
            }
            else
            {
                await BackgroundPostComment.FadeTo(Const.HIDDEN_OPACITY, animationLength, animationEasing);
                BackgroundPostComment.IsVisible = false;
            }
        }

        if (viewModel.IsVisibleCommentSort != BackgroundSortComment.IsVisible)
        {
            if (viewModel.IsVisibleCommentSort)
            {
                BackgroundSortComment.IsVisible = true;
                BackgroundSortComment.FadeTo(Const.VISIBLE_OPACITY_CLEAR_OBJECT, animationLength, animationEasing);
            }
            else
            {
                await BackgroundSortComment.FadeTo(Const.HIDDEN_OPACITY, animationLength, animationEasing);
                BackgroundSortComment.IsVisible = false;
            }
        }
    }


    /// <summary>
    /// Chooses which sheet a pan moves, in priority order: posting sheet, sort sheet, the
    /// zero-comment sheet unless a filter is on, then the comment list sheet. With a filter active
    /// and no results, drags still go to the comment list sheet.
    /// </summary>
    ModalInfoModel GetActiveModalInfo()
    {
        if (viewModel.IsVisibleCommentPost)
        {
            return postCommentModalInfo;
        }
        if (viewModel.IsVisibleCommentSort)
        {
            return commentSortModalInfo;
        }
        if (viewModel.IsZeroComment && !viewModel.IsFiltering)
        {
            return zeroCommentModalInfo;
        }
        return commentModalInfo;
    }

    /// <summary>
    /// Drags the active sheet and decides its next state on release. Started clears the sample
    /// list, Running moves the sheet and records samples, and Completed picks a state by flick
    /// direction or, without a flick, by the nearest position. Exceptions are passed to the
    /// Crashlytics service, if registered, instead of leaving the handler.
    /// </summary>
    void OnPanUpdated(object sender, PanUpdatedEventArgs e)
    {
        try
        {
            if (e == null)
            {
                return;
            }

            ModalInfoModel modalInfo = GetActiveModalInfo();

            switch (e.StatusType)
            {
                case GestureStatus.Started:
                    // Cleared for each gesture so that IsFlick sees only samples from the current
                    // drag.
                    panPosition = new List<PanPositionModel>();
                    break;
                case GestureStatus.Running:
                    {
                        double posY = e.TotalY;
                        double totalHeight = previousTransition + posY;
                        // 1. 指の位置により、一旦、arg.TotalUpdateをスワイプの最大値と最小値に収める
                        // 2. スワイプの最大値で、最もスクロールしたことになる
                        double positionY = Math.Max(Math.Min(0.0, totalHeight), -modalInfo.MaxSwipeYPos);
                        modalInfo.BottomModal.TranslationY = (positionY + Height);
                        panPosition.Add(new PanPositionModel()
                        {
                            PosY = e.TotalY,
                            Time = DateTime.Now
                        });
                        // Keeps only the last PanCalcCount samples, so the flick speed reflects
                        // the end of the drag.
                        if (panPosition.Count > PanCalcCount)
                        {
                            panPosition.RemoveAt(0);
                        }
                    }
                    break;
                case GestureStatus.Completed:
                    FlickState flickState = IsFlick();
                    // Upward flicks open the full list from the open, posting and sort states; any
                    // other state stays as it is.
                    if (flickState == FlickState.Up)
                    {
                        switch (viewModel.ModalDisplayStatus)
                        {
                            case CommentModalDisplayStatusEnum.OpenSection:
                                ControlledDisplayingModal(CommentModalDisplayStatusEnum.OpenList);
                                break;
                            case CommentModalDisplayStatusEnum.OpenCommentPost:
                                ControlledDisplayingModal(CommentModalDisplayStatusEnum.OpenList);
                                break;
                            case CommentModalDisplayStatusEnum.OpenCommentSort:
                                ControlledDisplayingModal(CommentModalDisplayStatusEnum.OpenList);
                                break;
                            default:
                                break;
                        }
                    }
                    else if (flickState == FlickState.Down)
                    {

                        // Downward flicks step back: open closes, the full list returns to open,
                        // and the posting and sort sheets return to the full list.
                        switch (viewModel.ModalDisplayStatus)
                        {
                            case CommentModalDisplayStatusEnum.OpenSection:
                                ControlledDisplayingModal(CommentModalDisplayStatusEnum.Close);
                                break;
                            case CommentModalDisplayStatusEnum.OpenList:
                                ControlledDisplayingModal(CommentModalDisplayStatusEnum.OpenSection);
                                break;
                            case CommentModalDisplayStatusEnum.OpenCommentPost:
                            case CommentModalDisplayStatusEnum.OpenCommentSort:
                                ControlledDisplayingModal(CommentModalDisplayStatusEnum.OpenList);
                                break;
                            default:
                                break;
                        }
                    }
                    else if (flickState == FlickState.None)
                    {
                        // Without a flick, the release point is converted to a height above the
                        // bottom and matched to the nearest entry of the active sheet's ModalYPos.
                        int index = GetClosestPosIndex(e.TotalY + modalInfo.BottomModal.TranslationY);
                        switch (viewModel.ModalDisplayStatus)
                        {
                            case CommentModalDisplayStatusEnum.OpenCommentPost:
                                // シートスワイプ反映後の状態で判定
                                if (index == (int)CommentModalDisplayStatusEnum.OpenSection)        // 出来事/アドバイス表示（非表示含む）
                                {
                                    index = (int)CommentModalDisplayStatusEnum.OpenCommentPost;     // 状態は記憶されるので、コメント投稿状態へ切り替える
                                }
                                else                                                                // フル表示
                                {
                                    index = (int)CommentModalDisplayStatusEnum.OpenList;            // フル表示に切り替え
                                }
                                break;
                            case CommentModalDisplayStatusEnum.OpenCommentSort:
                                // シートスワイプ反映後の状態で判定
                                if (index == (int)CommentModalDisplayStatusEnum.OpenSection)        // 出来事/アドバイス表示（非表示含む）
                                {
                                    index = (int)CommentModalDisplayStatusEnum.OpenCommentSort;     // 状態は記憶されるので、コメント並び順状態へ切り替える
                                }
                                else                                                                // フル表示
                                {
                                    index = (int)CommentModalDisplayStatusEnum.OpenList;            // フル表示に切り替え
                                }
                                break;
                        }

                        // For states other than posting and sort, the nearest index is cast
                        // straight to the display status, so the order of ModalYPos entries must
                        // match the enum values.
                        ControlledDisplayingModal((CommentModalDisplayStatusEnum)index);
                    }
                    break;
                default:
                    break;
            }
        }
        catch(Exception ex)
        {
            DependencyService.Get<ICrashlyticsService>()?.RecordException(ex);
        }
        finally
        {
            // IsBusy is cleared on every pan update, including each Running one.
            viewModel.IsBusy = false;
        }
    }

    /// <summary>
    /// Classifies the drag from the kept samples. Speed is (newest TotalY - oldest TotalY) divided
    /// by the milliseconds between them. Example: samples at TotalY 0, -20 and -40 over 20 ms give
    /// -2.0, which is beyond 1.5 and negative, so the result is Up; a positive speed means the
    /// finger moved down. Returns None with no samples, when all samples share one timestamp, or
    /// when the speed is below the threshold.
    /// </summary>
    FlickState IsFlick()
    {
        if (panPosition == null || panPosition?.Count == 0)
        {
            return FlickState.None;
        }

        int lastPosIdx = panPosition.Count - 1;
        double yToY = panPosition[lastPosIdx].PosY - panPosition[0].PosY;
        double timeToTime = (panPosition[lastPosIdx].Time - panPosition[0].Time).TotalMilliseconds;
        if (timeToTime == 0)
        {
            return FlickState.None;
        }

        double divval = yToY / timeToTime;
        if (Math.Abs(divval) < FlickSpeedLine)
        {
            return FlickState.None;
        }

        if (divval > 0)
        {
            return FlickState.Down;
        }
        else
        {
            return FlickState.Up;
        }
    }


    /// <summary>
    /// Moves every sheet for a state index. The main sheet (zero-comment or list, chosen by
    /// IsZeroComment) goes to its position for that state, and the posting and sort sheets open or
    /// close to match. previousTransition follows the sheet a later pan will drag. The exception is
    /// OpenList with no comments: nothing main is moved, and previousTransition keeps its old
    /// value.
    /// </summary>
    void MoveBottonModal(int index)
    {
        switch (index)
        {
            case (int)CommentModalDisplayStatusEnum.Close:   //モーダルシート非表示
                if (viewModel.IsZeroComment)
                {
                    MoveBottomModalAnimation(zeroCommentModalInfo, ClosedModal);
                    previousTransition = -zeroCommentModalInfo.ModalYPos[ClosedModal];
                }
                else
                {
                    MoveBottomModalAnimation(commentModalInfo, ClosedModal);
                    previousTransition = -commentModalInfo.ModalYPos[ClosedModal];
                }
                MoveBottomModalAnimation(postCommentModalInfo, ClosedModal);
                MoveBottomModalAnimation(commentSortModalInfo, ClosedModal);
                break;
            case (int)CommentModalDisplayStatusEnum.OpenSection:    // 下部までのモーダルシートを表示
                if (viewModel.IsZeroComment)
                {
                    MoveBottomModalAnimation(zeroCommentModalInfo, OpenModal);
                    previousTransition = -zeroCommentModalInfo.ModalYPos[OpenModal];
                }
                else
                {
                    MoveBottomModalAnimation(commentModalInfo, OpenModal);
                    previousTransition = -commentModalInfo.ModalYPos[OpenModal];
                    (CommentBottomModal.Children[0] as CommentBottomModal).SetModalSize(CommentSectionHeight, commentModalInfo.MaxSwipeYPos, (int)Width);
                }
                MoveBottomModalAnimation(postCommentModalInfo, ClosedModal);
                MoveBottomModalAnimation(commentSortModalInfo, ClosedModal);
                break;
            case (int)CommentModalDisplayStatusEnum.OpenList:       // フルスクリーン表示のモーダルシートを表示
                if (!viewModel.IsZeroComment)
                {
                    MoveBottomModalAnimation(commentModalInfo, FullOpenModal);
                    previousTransition = -commentModalInfo.ModalYPos[FullOpenModal];
                    (CommentBottomModal.Children[0] as CommentBottomModal).SetModalSize(0, commentModalInfo.MaxSwipeYPos, (int)Width);
                }
                MoveBottomModalAnimation(postCommentModalInfo, ClosedModal);
                MoveBottomModalAnimation(commentSortModalInfo, ClosedModal);
                // Hidden here but not in Close or OpenSection; only the sort state makes the sort
                // sheet visible again.
                CommentSortModal.IsVisible = false;
                break;
            case (int)CommentModalDisplayStatusEnum.OpenCommentPost:    // フルスクリーン表示のモーダルシートを表示
                if (viewModel.IsZeroComment)
                {
                    MoveBottomModalAnimation(zeroCommentModalInfo, OpenModal);
                }
                else
                {
                    // While posting or sorting, the sheet underneath stays open or full-open, and
                    // only the top sheet sets previousTransition.
                    MoveBottomModalAnimation(commentModalInfo, FullOpenModal);
                }
                MoveBottomModalAnimation(postCommentModalInfo, OpenModal);
                MoveBottomModalAnimation(commentSortModalInfo, ClosedModal);
                previousTransition = -postCommentModalInfo.ModalYPos[OpenModal];
                CommentPostModal.IsVisible = true;
                break;
            case (int)CommentModalDisplayStatusEnum.OpenCommentSort:    //　フルスクリーン表示のモーダルシートを表示
                if (viewModel.IsZeroComment)
                {
                    MoveBottomModalAnimation(zeroCommentModalInfo, OpenModal);
                }
                else
                {
                    MoveBottomModalAnimation(commentModalInfo, FullOpenModal);
                }
                MoveBottomModalAnimation(postCommentModalInfo, ClosedModal);
                MoveBottomModalAnimation(commentSortModalInfo, OpenModal);
                previousTransition = -commentSortModalInfo.ModalYPos[OpenModal];
                CommentSortModal.IsVisible = true;
                break;
        }

    }

    /// <summary>
    /// Animates one sheet and its drag strip to a state. The sheet's target TranslationY is Height
    /// minus the state's ModalYPos, so a larger entry lifts it higher. A hidden sheet bound for a
    /// position above the bottom is first placed at Height so it slides in from the page bottom.
    /// The strip takes the state's RecognizerHeight and moves to the same offset plus half its
    /// height (integer division) plus the iOS inset. For the list sheet in the open state: -128 +
    /// 128 / 2 = -64 before the inset.
    /// </summary>
    void MoveBottomModalAnimation(ModalInfoModel modalInfo, int modalStatus)
    {
        int old = -modalInfo.ModalYPos[modalStatus];
        if (modalInfo.BottomModal.IsVisible == false)
        {
            if (old < 0)
            {
                modalInfo.BottomModal.TranslationY = Height;
            }
        }
        // The animations are started, not awaited, so the sheet and strip move together and the
        // method returns at once.
        modalInfo.BottomModal.TranslateTo(modalInfo.BottomModal.X, old + Height, animationLength, animationEasing);

        int gestureRecognizerHeight = modalInfo.RecognizerHeight[modalStatus];
        modalInfo.GestureRecognizer.HeightRequest = gestureRecognizerHeight;

        int y = (old + (gestureRecognizerHeight / 2));
        y += iOSBottomSafeAreaHeightForGestureRecognizer;
        modalInfo.GestureRecognizer.TranslateTo(modalInfo.GestureRecognizer.X, y, animationLength, animationEasing);
    }

    /// <summary>
    /// Turns a TranslationY back into a height above the page bottom and returns the index of the
    /// nearest ModalYPos entry of the active sheet; on a tie the lower index wins. Example with
    /// entries [0, 128, 744] and a height of 200: the distances are 200, 72 and 544, so the result
    /// is index 1.
    /// </summary>
    int GetClosestPosIndex(double translationY)
    {
        ModalInfoModel modalInfo = GetActiveModalInfo();
        // Starting value larger than the expected distances; index 0 is returned if no distance is
        // smaller.
        double closest = 10000;
        int closestPosIndex = 0;
        double yPos = Math.Abs(translationY - Height);
        for (int i = 0; i < modalInfo.ModalYPos.Length; i++)
        {
            double position = Math.Abs(modalInfo.ModalYPos[i] - yPos);
            if (position < closest)
            {
                closest = position;
                closestPosIndex = i;
            }
        }
        return closestPosIndex;
    }

    /// <summary>
    /// Reports whether a CommentWebView is in navigation. When isModal it takes the last one on the
    /// modal stack; otherwise it takes the only one on the navigation stack, where SingleOrDefault
    /// throws if there are several. If none is found, it falls back to the first modal page. The
    /// found instance only decides the result; the title set afterwards comes from this page's own
    /// web view, or is empty when there is none.
    /// </summary>
    bool OnInitializingCommentWebViewModel(bool isModal)
    {
        CommentWebView commentWebView;
        if (isModal)
        {
            commentWebView = App.Current.MainPage.Navigation.ModalStack.OfType<CommentWebView>().LastOrDefault();
        }
        else
        {
            commentWebView = App.Current.MainPage.Navigation.NavigationStack.OfType<CommentWebView>().SingleOrDefault();
        }

        if (commentWebView is null)
        {
            var modalStackList = App.Current.MainPage.Navigation.ModalStack;
            if (modalStackList == null || modalStackList.Count == 0)
            {
                return false;
            }
            commentWebView = modalStackList[0] as CommentWebView;
            if (commentWebView is null)
            {
                return false;
            }
        }
        viewModel.PageTitle = webView?.GetTitle() ?? string.Empty;

        return true;
    }

}
