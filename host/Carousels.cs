using System.Collections.Specialized;
using System.Runtime.CompilerServices;

namespace ParentsApp.Host;

/// <summary>
/// The platform carousel's part in a CarouselView: the item shown follows the position, from the
/// first item on. When the items or the position change, CurrentItem becomes the item at the
/// position; a CurrentItem that the app sets moves the position to it (as Android's carousel
/// scrolls to it).
/// </summary>
public static class Carousels
{
    private static readonly ConditionalWeakTable<CarouselView, Follower> Followed = new();

    public static void Follow(Element element)
    {
        if (element is CarouselView carousel && !Followed.TryGetValue(carousel, out _))
        {
            Followed.Add(carousel, new Follower(carousel));
        }
    }

    private sealed class Follower
    {
        private readonly CarouselView carousel;
        private INotifyCollectionChanged items;

        public Follower(CarouselView carousel)
        {
            this.carousel = carousel;
            carousel.PropertyChanged += (s, e) =>
            {
                switch (e.PropertyName)
                {
                    case nameof(CarouselView.ItemsSource):
                        Watch();
                        Show(true);
                        break;
                    case nameof(CarouselView.Position):
                        Show(false);
                        break;
                    case nameof(CarouselView.CurrentItem) when carousel.CurrentItem != null:
                        Show(true);
                        break;
                }
            };
            Watch();
            Show(true);
        }

        private void Watch()
        {
            if (items != null)
            {
                items.CollectionChanged -= ItemsChanged;
            }
            items = carousel.ItemsSource as INotifyCollectionChanged;
            if (items != null)
            {
                items.CollectionChanged += ItemsChanged;
            }
        }

        private void ItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => Show(true);

        /// <summary>
        /// Shows the current item (byItem) when the carousel holds it, else the item at the position.
        /// </summary>
        private void Show(bool byItem)
        {
            var list = carousel.ItemsSource?.Cast<object>().ToList() ?? [];
            if (list.Count == 0)
            {
                return;
            }
            var index = byItem ? list.IndexOf(carousel.CurrentItem) : -1;
            if (index < 0)
            {
                index = Math.Clamp(carousel.Position, 0, list.Count - 1);
            }
            carousel.Position = index;
            carousel.CurrentItem = list[index];
        }
    }
}
