#pragma warning disable 618
#pragma warning disable 612
#pragma warning disable 414
#pragma warning disable 219
#pragma warning disable 168

namespace MessagePack.Resolvers
{
    using System;
    using MessagePack;

    /// <summary>
    /// Implements IFormatterResolver with no per-instance state; every lookup goes through static
    /// caches keyed by T, so one shared object serves all callers.
    /// </summary>
    public class GeneratedResolver : global::MessagePack.IFormatterResolver
    {
        /// <summary>
        /// The shared resolver object, the only one that can exist because the constructor below is
        /// private.
        /// </summary>
        public static readonly global::MessagePack.IFormatterResolver Instance = new GeneratedResolver();

        /// <summary>
        /// Private, so code outside this class must use Instance.
        /// </summary>
        GeneratedResolver()
        {

        }

        /// <summary>
        /// After the first call for a given T this is just a static field read. For example,
        /// GetFormatter&lt;List&lt;int&gt;&gt;() returns the ListFormatter&lt;int&gt; built when
        /// FormatterCache&lt;List&lt;int&gt;&gt; was first touched. It returns null for unlisted
        /// types, which is how a MessagePack resolver reports that it does not handle T, so a
        /// composite resolver can move on to the next one.
        /// </summary>
        public global::MessagePack.Formatters.IMessagePackFormatter<T> GetFormatter<T>()
        {
            return FormatterCache<T>.Formatter;
        }

        /// <summary>
        /// Each closed generic type FormatterCache&lt;T&gt; has its own static field. The runtime
        /// runs each static constructor once, on first access, so a formatter is built at most once
        /// per T without explicit locking.
        /// </summary>
        static class FormatterCache<T>
        {
            /// <summary>
            /// Stays null when the helper has no formatter for T.
            /// </summary>
            internal static readonly global::MessagePack.Formatters.IMessagePackFormatter<T> Formatter;

            static FormatterCache()
            {
                var f = GeneratedResolverGetFormatterHelper.GetFormatter(typeof(T));
                if (f != null)
                {
                    // The helper returns object, so this cast is required. If a case number ever
                    // built a formatter for a different type, the cast would throw
                    // InvalidCastException inside the static constructor. Every later use of this
                    // FormatterCache<T> would then throw TypeInitializationException.
                    Formatter = (global::MessagePack.Formatters.IMessagePackFormatter<T>)f;
                }
            }
        }
    }

    /// <summary>
    /// Turns a runtime Type into a new formatter in two steps, dictionary lookup then switch, so
    /// the type table and the construction code share only integer keys.
    /// </summary>
    internal static class GeneratedResolverGetFormatterHelper
    {
        /// <summary>
        /// Maps each type to a case number in GetFormatter's switch. The numbers 0 to 56 must match
        /// the case labels one for one; otherwise a type gets another type's formatter or falls to
        /// null.
        /// </summary>
        static readonly global::System.Collections.Generic.Dictionary<global::System.Type, int> lookup;

        static GeneratedResolverGetFormatterHelper()
        {
            // The capacity of 57 equals the number of entries, so filling the table never triggers
            // a resize. Keys compare by exact Type: List<int> maps to 5, while IList<int> or a
            // subclass of a listed type is not found and yields null.
            lookup = new global::System.Collections.Generic.Dictionary<global::System.Type, int>(57)
            {
                {typeof(global::System.Collections.Generic.Dictionary<int, int>), 0 },
                {typeof(global::System.Collections.Generic.List<global::ChatApp.Shared.NewBundleData>), 1 },
                {typeof(global::System.Collections.Generic.List<global::ChatApp.Shared.Player>), 2 },
                {typeof(global::System.Collections.Generic.List<global::ChatApp.Shared.PurchaseHistory>), 3 },
                {typeof(global::System.Collections.Generic.List<global::ChatApp.Shared.TowerAttr>), 4 },
                {typeof(global::System.Collections.Generic.List<int>), 5 },
                {typeof(global::ChatApp.Shared.BundleCurrencyType), 6 },
                {typeof(global::ChatApp.Shared.ChargeState), 7 },
                {typeof(global::ChatApp.Shared.AddPointResponse), 8 },
                {typeof(global::ChatApp.Shared.BanStruct), 9 },
                {typeof(global::ChatApp.Shared.Battle), 10 },
                {typeof(global::ChatApp.Shared.BattleResponse), 11 },
                {typeof(global::ChatApp.Shared.BetResponse), 12 },
                {typeof(global::ChatApp.Shared.BossEndResponse), 13 },
                {typeof(global::ChatApp.Shared.BroadcastResponse), 14 },
                {typeof(global::ChatApp.Shared.BundleResponse), 15 },
                {typeof(global::ChatApp.Shared.ClearResponse), 16 },
                {typeof(global::ChatApp.Shared.CodeResponse), 17 },
                {typeof(global::ChatApp.Shared.ConvertResponse), 18 },
                {typeof(global::ChatApp.Shared.CuteNewResponse), 19 },
                {typeof(global::ChatApp.Shared.ExchangeResponse), 20 },
                {typeof(global::ChatApp.Shared.GameConfig), 21 },
                {typeof(global::ChatApp.Shared.GeneralTokenResponse), 22 },
                {typeof(global::ChatApp.Shared.GreenCircleResponse), 23 },
                {typeof(global::ChatApp.Shared.InitCuteNewResponse), 24 },
                {typeof(global::ChatApp.Shared.InitPangolinResponse), 25 },
                {typeof(global::ChatApp.Shared.LevelUpResponse), 26 },
                {typeof(global::ChatApp.Shared.LibraryResponse), 27 },
                {typeof(global::ChatApp.Shared.LoginResponse), 28 },
                {typeof(global::ChatApp.Shared.LotteryResponse), 29 },
                {typeof(global::ChatApp.Shared.LuMasterResponse), 30 },
                {typeof(global::ChatApp.Shared.MessageResponse), 31 },
                {typeof(global::ChatApp.Shared.MonthlyCardResponse), 32 },
                {typeof(global::ChatApp.Shared.NewBundleData), 33 },
                {typeof(global::ChatApp.Shared.NewBundleResponse), 34 },
                {typeof(global::ChatApp.Shared.OrderResponse), 35 },
                {typeof(global::ChatApp.Shared.PageModel), 36 },
                {typeof(global::ChatApp.Shared.PangolinEndResponse), 37 },
                {typeof(global::ChatApp.Shared.PangolinResponse), 38 },
                {typeof(global::ChatApp.Shared.Player), 39 },
                {typeof(global::ChatApp.Shared.PlayerData), 40 },
                {typeof(global::ChatApp.Shared.PriceModel), 41 },
                {typeof(global::ChatApp.Shared.Product), 42 },
                {typeof(global::ChatApp.Shared.ProductResponse), 43 },
                {typeof(global::ChatApp.Shared.PurchaseHistory), 44 },
                {typeof(global::ChatApp.Shared.RechargeResponse), 45 },
                {typeof(global::ChatApp.Shared.RewardResponse), 46 },
                {typeof(global::ChatApp.Shared.Take66Response), 47 },
                {typeof(global::ChatApp.Shared.TakeMedicineResponse), 48 },
                {typeof(global::ChatApp.Shared.TakeSkillBookResponse), 49 },
                {typeof(global::ChatApp.Shared.TowerAttr), 50 },
                {typeof(global::ChatApp.Shared.TowerCase), 51 },
                {typeof(global::ChatApp.Shared.TradeData), 52 },
                {typeof(global::ChatApp.Shared.UpdateResponse), 53 },
                {typeof(global::ChatApp.Shared.VerifyRechargeResponse), 54 },
                {typeof(global::ChatApp.Shared.WashDanResponse), 55 },
                {typeof(global::ChatApp.Shared.WaveResponse), 56 },
            };
        }

        /// <summary>
        /// Creates a fresh formatter on every call. Repeated requests for the same type are served
        /// by FormatterCache, which calls this method only once per T.
        /// </summary>
        internal static object GetFormatter(System.Type t)
        {
            int key;
            // Unlisted types return null before the switch is reached.
            if (!lookup.TryGetValue(t, out key)) return null;

            // Cases 0 to 5 use the library's generic DictionaryFormatter and ListFormatter with
            // the key and element types filled in. Case 6 onward build type-specific formatters
            // from MessagePack.Formatters.ChatApp.Shared; for example, case 56 builds
            // WaveResponseFormatter.
            switch (key)
            {
                case 0: return new global::MessagePack.Formatters.DictionaryFormatter<int, int>();
                case 1: return new global::MessagePack.Formatters.ListFormatter<global::ChatApp.Shared.NewBundleData>();
                case 2: return new global::MessagePack.Formatters.ListFormatter<global::ChatApp.Shared.Player>();
                case 3: return new global::MessagePack.Formatters.ListFormatter<global::ChatApp.Shared.PurchaseHistory>();
                case 4: return new global::MessagePack.Formatters.ListFormatter<global::ChatApp.Shared.TowerAttr>();
                case 5: return new global::MessagePack.Formatters.ListFormatter<int>();
                case 6: return new global::MessagePack.Formatters.ChatApp.Shared.BundleCurrencyTypeFormatter();
                case 7: return new global::MessagePack.Formatters.ChatApp.Shared.ChargeStateFormatter();
                case 8: return new global::MessagePack.Formatters.ChatApp.Shared.AddPointResponseFormatter();
                case 9: return new global::MessagePack.Formatters.ChatApp.Shared.BanStructFormatter();
                case 10: return new global::MessagePack.Formatters.ChatApp.Shared.BattleFormatter();
                case 11: return new global::MessagePack.Formatters.ChatApp.Shared.BattleResponseFormatter();
                case 12: return new global::MessagePack.Formatters.ChatApp.Shared.BetResponseFormatter();
                case 13: return new global::MessagePack.Formatters.ChatApp.Shared.BossEndResponseFormatter();
                case 14: return new global::MessagePack.Formatters.ChatApp.Shared.BroadcastResponseFormatter();
                case 15: return new global::MessagePack.Formatters.ChatApp.Shared.BundleResponseFormatter();
                case 16: return new global::MessagePack.Formatters.ChatApp.Shared.ClearResponseFormatter();
                case 17: return new global::MessagePack.Formatters.ChatApp.Shared.CodeResponseFormatter();
                case 18: return new global::MessagePack.Formatters.ChatApp.Shared.ConvertResponseFormatter();
                case 19: return new global::MessagePack.Formatters.ChatApp.Shared.CuteNewResponseFormatter();
                case 20: return new global::MessagePack.Formatters.ChatApp.Shared.ExchangeResponseFormatter();
                case 21: return new global::MessagePack.Formatters.ChatApp.Shared.GameConfigFormatter();
                case 22: return new global::MessagePack.Formatters.ChatApp.Shared.GeneralTokenResponseFormatter();
                case 23: return new global::MessagePack.Formatters.ChatApp.Shared.GreenCircleResponseFormatter();
                case 24: return new global::MessagePack.Formatters.ChatApp.Shared.InitCuteNewResponseFormatter();
                case 25: return new global::MessagePack.Formatters.ChatApp.Shared.InitPangolinResponseFormatter();
                case 26: return new global::MessagePack.Formatters.ChatApp.Shared.LevelUpResponseFormatter();
                case 27: return new global::MessagePack.Formatters.ChatApp.Shared.LibraryResponseFormatter();
                case 28: return new global::MessagePack.Formatters.ChatApp.Shared.LoginResponseFormatter();
                case 29: return new global::MessagePack.Formatters.ChatApp.Shared.LotteryResponseFormatter();
                case 30: return new global::MessagePack.Formatters.ChatApp.Shared.LuMasterResponseFormatter();
                case 31: return new global::MessagePack.Formatters.ChatApp.Shared.MessageResponseFormatter();
                case 32: return new global::MessagePack.Formatters.ChatApp.Shared.MonthlyCardResponseFormatter();
                case 33: return new global::MessagePack.Formatters.ChatApp.Shared.NewBundleDataFormatter();
                case 34: return new global::MessagePack.Formatters.ChatApp.Shared.NewBundleResponseFormatter();
                case 35: return new global::MessagePack.Formatters.ChatApp.Shared.OrderResponseFormatter();
                case 36: return new global::MessagePack.Formatters.ChatApp.Shared.PageModelFormatter();
                case 37: return new global::MessagePack.Formatters.ChatApp.Shared.PangolinEndResponseFormatter();
                case 38: return new global::MessagePack.Formatters.ChatApp.Shared.PangolinResponseFormatter();
                case 39: return new global::MessagePack.Formatters.ChatApp.Shared.PlayerFormatter();
                case 40: return new global::MessagePack.Formatters.ChatApp.Shared.PlayerDataFormatter();
                case 41: return new global::MessagePack.Formatters.ChatApp.Shared.PriceModelFormatter();
                case 42: return new global::MessagePack.Formatters.ChatApp.Shared.ProductFormatter();
                case 43: return new global::MessagePack.Formatters.ChatApp.Shared.ProductResponseFormatter();
                case 44: return new global::MessagePack.Formatters.ChatApp.Shared.PurchaseHistoryFormatter();
                case 45: return new global::MessagePack.Formatters.ChatApp.Shared.RechargeResponseFormatter();
                case 46: return new global::MessagePack.Formatters.ChatApp.Shared.RewardResponseFormatter();
                case 47: return new global::MessagePack.Formatters.ChatApp.Shared.Take66ResponseFormatter();
                case 48: return new global::MessagePack.Formatters.ChatApp.Shared.TakeMedicineResponseFormatter();
                case 49: return new global::MessagePack.Formatters.ChatApp.Shared.TakeSkillBookResponseFormatter();
                case 50: return new global::MessagePack.Formatters.ChatApp.Shared.TowerAttrFormatter();
                case 51: return new global::MessagePack.Formatters.ChatApp.Shared.TowerCaseFormatter();
                case 52: return new global::MessagePack.Formatters.ChatApp.Shared.TradeDataFormatter();
                case 53: return new global::MessagePack.Formatters.ChatApp.Shared.UpdateResponseFormatter();
                case 54: return new global::MessagePack.Formatters.ChatApp.Shared.VerifyRechargeResponseFormatter();
                case 55: return new global::MessagePack.Formatters.ChatApp.Shared.WashDanResponseFormatter();
                case 56: return new global::MessagePack.Formatters.ChatApp.Shared.WaveResponseFormatter();
                // Reached only when a dictionary value has no matching case label, in which case
                // the caller treats the type as unhandled.
                default: return null;
            }
        }
    }
}

#pragma warning restore 168
#pragma warning restore 414
#pragma warning restore 219
#pragma warning restore 612
#pragma warning restore 618
