/*
 * Declares the game's unary RPC contract over MagicOnion: the client awaits each UnaryResult while
 * the server implementation does the work. It covers purchase verification, bundles, cards and
 * tokens, lottery and turntable, wave and boss results, tower items, leaderboards and arena, the
 * trading bank, newcomer rewards, a product shop, gm actions and vouchers. Arguments are plain
 * ints, strings, bools and arrays, and results are shared response types, so client and server
 * must be built against the same definitions.
 */
using ChatApp.Shared;
using MagicOnion;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace TFGame.Shared.Services
{
    public interface IGameService : IService<IGameService>
    {
        /// <summary>
        /// Three of these share their response type with the Init calls of the same feature, so one
        /// client handler can read either result.
        /// </summary>
        UnaryResult<string> VerifyTxn();
        UnaryResult<VerifyRechargeResponse> VerifyRecharge();
        UnaryResult<NewBundleResponse> VerifyNewBundle();
        UnaryResult<MonthlyCardResponse> VerifyMonthlyCard();
        UnaryResult<GeneralTokenResponse> VerifyGeneralToken();
        UnaryResult<NewBundleResponse> InitNewBundles();
        UnaryResult<NewBundleResponse> RefreshNewBundles();
        /// <summary>
        /// Picks a bundle by int index, while ExchangeBundles picks one by bundleId.
        /// </summary>
        UnaryResult<NewBundleResponse> PayNewBundle(int bundleIndex);
        UnaryResult<MonthlyCardResponse> InitMonthlyCard();
        UnaryResult<MonthlyCardResponse> GetMonthlyCardReward();
        UnaryResult<GeneralTokenResponse> InitGeneralToken();
        UnaryResult<GeneralTokenResponse> GetGeneralTokenReward(int type,int layer);
        UnaryResult<OrderResponse> RequestOrder(string customProduct);
        UnaryResult<RechargeResponse> InitRecharge();
        UnaryResult<RechargeResponse> ConvertRecharge(int index);
        UnaryResult<int[]> InitRecords();
        UnaryResult<LibraryResponse> InitPurchaseHistory();
        UnaryResult<int> BuyBookLibrary(int[] books);
        UnaryResult<LotteryResponse> RunLottery(long id);
        UnaryResult<long> ConvertDiamond(int score, int type);
        UnaryResult<int> TurntableInit();
        /// <summary>
        /// The whole bet goes up as one int array; TurntableResult then sends a single score and
        /// gets back only a bool.
        /// </summary>
        UnaryResult<BetResponse> TurntableBet(int[] betArray);
        UnaryResult<bool> TurntableResult(int score);
        UnaryResult<bool> GetGuide();
        UnaryResult<bool> ChangeNickname(string nickname);
        UnaryResult<UpdateResponse> Update();
        UnaryResult<RewardResponse> GetRewardAsync();
        UnaryResult<int> BossStart(int resurrectionType);
        UnaryResult<ClearResponse> Clear();
        /// <summary>
        /// BossEndAgain differs from BossEnd only by its isSkip flag, and both return
        /// BossEndResponse.
        /// </summary>
        UnaryResult<BossEndResponse> BossEndAgain(bool isSkip);
        UnaryResult<BossEndResponse> BossEnd();
        UnaryResult<WaveResponse> WaveEnd();
        UnaryResult<LuMasterResponse> LuMaterEnd(int waveNum);
        UnaryResult<GreenCircleResponse> GreenCircleEnd(int waveNum);
        /// <summary>
        /// TakePowerGrid lists towerId first, while the item calls below list itemId first, so the
        /// two ints are easy to swap.
        /// </summary>
        UnaryResult<int> TakePowerGrid(int towerId, int itemId);
        UnaryResult<int> Variation(int towerId);
        UnaryResult<Take66Response> Take66Async(int itemId,int towerId);
        UnaryResult<int> TakeTicket(int itemId);
        UnaryResult<TakeSkillBookResponse> TakeSkillBook(int itemId, int towerId);
        UnaryResult<TakeMedicineResponse> TakeMedicine(int itemId, int towerId, int attrType);
        UnaryResult<WashDanResponse> TaskWashDan(int itemId, int towerId, int attrType);
        UnaryResult<LevelUpResponse> LevelUp(int towerId);
        UnaryResult<AddPointResponse> AddPoints(int towerId, int opCode, int opPoints);
        UnaryResult<CodeResponse> CdKey(string codeStr);
        UnaryResult<PangolinResponse> PangolinReward(int stage);
        UnaryResult<InitPangolinResponse> InitPangolin();
        UnaryResult<int> CheckMovieTicket();
        UnaryResult<PangolinEndResponse> PangolinEnd(int type, bool isSkip);
        UnaryResult<int> ThirtyTimes();
        UnaryResult<int[]> PangolinGreenCircle(bool isSkip);
        UnaryResult<long[]> RankGold();
        UnaryResult<long[]> LayerDiamond();
        UnaryResult<PageModel> ArenaLeaderBoards(int page);
        UnaryResult<PageModel> LayerLeaderBoards(int page);
        UnaryResult<Player[]> ArenaOpponents();
        /// <summary>
        /// The opponent is named by account string, and the outcome is passed in as isWin.
        /// </summary>
        UnaryResult<BattleResponse> Battle(string evilAccount, bool isWin);
        //交易所
        UnaryResult<TradeData> SinglePrice(int itemId);
        UnaryResult<TradeData[]> TradingBank(int page);
        UnaryResult<PriceModel> TradingBankBuy(int itemId,int itemNum);
        UnaryResult<PriceModel> TradingBankSell(int itemId, int itemNum);
        //萌新
        UnaryResult<InitCuteNewResponse> InitCuteNew();
        UnaryResult<CuteNewResponse> CuteNewRewards(int index);
        UnaryResult<ProductResponse> Product(int id,int count);
        UnaryResult<Product[]> ProductList();
        UnaryResult<Dictionary<int, int>> LoadProductLimit();
        UnaryResult<GameConfig> DefaultConfig();
        /// <summary>
        /// IGmService.SetRedemptionCode takes the same platform string plus an isActive bool.
        /// </summary>
        UnaryResult<bool> GetRedemptionCode(string platform);
        // gm
        UnaryResult<int> Freeze();
        UnaryResult<int> QuitGame();
        /// <summary>
        /// ChatForbidden names its target by evilName; Freeze and QuitGame take no arguments.
        /// </summary>
        UnaryResult<int> ChatForbidden(string evilName, int type);

        UnaryResult<ConvertResponse> VoucherConvert(int stage);

        UnaryResult<BundleResponse[]> InitBundles();
        UnaryResult<ExchangeResponse> ExchangeBundles(int bundleId);
    }
}
