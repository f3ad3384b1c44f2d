// Stand-in for MT4 and the panel's Expert Advisor. MT4 is a host program and is not rebuilt:
// this plays the EA's side of the named shared memory, written only from the keys the panel
// reads and writes (<prefix>_<symbol>_<NAME>). Prices drift at random; orders, closes,
// positions and equity are computed from the requests. It must run in the panel's process,
// because Mono keeps named memory maps inside one process.
using System.IO.MemoryMappedFiles;

namespace MT4EAStub
{
    public class Ea : IDisposable
    {
        const int BUFFER_SIZE = 4096;
        const int DIGITS = 5;
        const double MIN_LOTS = 0.01;
        const double LOT_SIZE = 100000;
        const double SPREAD = 0.00012;
        const double PIP = 0.0001;

        public class Order
        {
            public int Ticket;
            public bool Buy;
            public double Lots, OpenPrice, StopLoss, TakeProfit;
        }

        readonly string m_pre;
        readonly bool m_canTrade;
        readonly double? m_icp;
        readonly double m_step;
        readonly Dictionary<string, MemoryMappedViewAccessor> m_views = new Dictionary<string, MemoryMappedViewAccessor>();
        readonly List<MemoryMappedFile> m_maps = new List<MemoryMappedFile>();
        readonly Random m_random = new Random();
        readonly object m_lock = new object();
        Thread? m_thread;
        volatile bool m_running;
        int m_nextTicket = 1001;
        int m_connected;
        double m_balance, m_bid, m_atr, m_barHigh, m_barLow;
        int m_barTicks;

        public List<Order> Orders { get; } = new List<Order>();
        /// <summary>
        /// Pending orders are only stored in this list: nothing ever fills or cancels them, and
        /// they are not written out as positions. In MT4, a pending order becomes an open position
        /// once the market reaches its price.
        /// </summary>
        public List<Order> Pending { get; } = new List<Order>();

        /// <param name="step">largest random move of the bid per tick; 0 keeps the price still</param>
        public Ea(string prefix, string symbol, bool canTrade = true, double? interCpRate = null,
            double bid = 1.10000, double balance = 10000, double atrPips = 15.3, double step = 0.00003)
        {
            m_pre = prefix + "_" + symbol + "_";
            m_canTrade = canTrade;
            m_icp = interCpRate;
            m_bid = bid;
            m_balance = balance;
            m_atr = atrPips;
            m_step = step;
            m_barHigh = m_barLow = bid;
        }

        public double Bid { get { lock (m_lock) return m_bid; } set { lock (m_lock) { m_bid = value; Publish(); } } }
        public double Ask => Math.Round(Bid + SPREAD, DIGITS);

        public void Start()
        {
            foreach (string key in new[] { "RQ_ORDERING", "RQ_TYPE", "OD_TYPE", "CL_TYPE", "CL_TICKETNO", "EA_CONNECTED",
                "RQ_ERRORCD", "RQ_ERR_TICKETNO_COUNT", "RT_SETPRICE" })
                SetInt(key, 0);
            foreach (string key in new[] { "OD_LOTS", "OD_PRICE", "OD_DIFFPIPS", "OD_STOPLOSS", "OD_TAKEPROFIT", "RT_CLICKPRICE" })
                SetDouble(key, 0);
            SetInt("CP_CAN_TRADES", m_canTrade ? 1 : 0);
            SetInt("CP_DIGITS", DIGITS);
            SetDouble("CP_MIN_LOTS", MIN_LOTS);
            SetDouble("CP_LOT_SIZE", LOT_SIZE);
            SetInt("CP_INTERCP", m_icp == null ? 0 : 1);
            if (m_icp != null)
            {
                SetDouble("RT_ICP_ASK", (double)m_icp + 0.02);
                SetDouble("RT_ICP_BID", (double)m_icp);
            }
            lock (m_lock)
            {
                Publish();
                WritePositions();
            }
            SetInt("EA_STARTED", 1);
            m_running = true;
            m_thread = new Thread(Run) { IsBackground = true, Name = "MT4 EA stand-in" };
            m_thread.Start();
            Log($"started on {m_pre}* (trading {(m_canTrade ? "open" : "closed")})");
        }

        /// <summary>A click on the chart: the EA reports the price under the cursor.</summary>
        public void Click(double price)
        {
            SetDouble("RT_CLICKPRICE", price);
            SetInt("RT_SETPRICE", 1);
            Log($"chart clicked at {price}");
        }

        public void Dispose()
        {
            m_running = false;
            m_thread?.Join();
            SetInt("EA_STARTED", 0);
            foreach (var view in m_views.Values) view.Dispose();
            foreach (var map in m_maps) map.Dispose();
            m_views.Clear();
        }

        void Run()
        {
            int tick = 0;
            while (m_running)
            {
                Thread.Sleep(50);
                lock (m_lock)
                {
                    if (++tick % 5 == 0) Move();
                    int connected = GetInt("EA_CONNECTED");
                    if (connected != m_connected) Log(connected == 1 ? "panel connected" : "panel left");
                    m_connected = connected;
                    if (GetInt("RQ_ORDERING") == 1) Handle();
                }
            }
        }

        /// <summary>
        /// A move changes only the bid, the ATR and the equity. Stop loss and take profit stay as
        /// recorded values on each order, so no position is ever closed by price, unlike in MT4,
        /// where the trade server closes a position when the price reaches either level.
        /// </summary>
        void Move()
        {
            if (m_step == 0) return;
            m_bid = Math.Round(m_bid + (m_random.NextDouble() * 2 - 1) * m_step, DIGITS);
            m_barHigh = Math.Max(m_barHigh, m_bid);
            m_barLow = Math.Min(m_barLow, m_bid);
            if (++m_barTicks == 20)
            {
                // One bar every 20 moves; the ATR is a 14-bar moving average of the bar ranges, in pips.
                m_atr = Math.Round((m_atr * 13 + (m_barHigh - m_barLow) / PIP) / 14, 1);
                m_barTicks = 0;
                m_barHigh = m_barLow = m_bid;
            }
            Publish();
        }

        void Publish()
        {
            SetDouble("RT_BID", m_bid);
            SetDouble("RT_ASK", Math.Round(m_bid + SPREAD, DIGITS));
            SetDouble("RT_ATR", m_atr);
            SetDouble("AC_ACCOUNT_EQUITY", m_balance + Orders.Sum(Profit));
        }

        double Profit(Order o)
        {
            double ask = Math.Round(m_bid + SPREAD, DIGITS);
            double profit = (o.Buy ? m_bid - o.OpenPrice : o.OpenPrice - ask) * o.Lots * LOT_SIZE;
            return m_icp == null ? profit : profit * ((double)m_icp + 0.01);
        }

        void Handle()
        {
            var failed = new List<int>();
            int error = 0;
            if (GetInt("RQ_TYPE") == 0)
                error = NewOrder();
            else
                error = Close(GetInt("CL_TYPE"), GetInt("CL_TICKETNO"), failed);

            WritePositions();
            Publish();
            SetInt("RQ_ERR_TICKETNO_COUNT", failed.Count);
            for (int i = 0; i < failed.Count; i++)
                SetInt("RQ_ERR_TICKETNO_" + i.ToString("D4"), failed[i]);
            SetInt("RQ_ERRORCD", error);
            SetInt("RQ_ORDERING", 2);
            Log(error == 0 ? "done" : $"error {error}, tickets {string.Join(",", failed)}");
        }

        int NewOrder()
        {
            int type = GetInt("OD_TYPE");
            double lots = GetDouble("OD_LOTS"), price = GetDouble("OD_PRICE"), diff = GetDouble("OD_DIFFPIPS");
            double sl = GetDouble("OD_STOPLOSS"), tp = GetDouble("OD_TAKEPROFIT");
            bool buy = type % 2 == 0;
            double ask = Math.Round(m_bid + SPREAD, DIGITS);
            Log($"new order: type {type}, lots {lots}, price {price}, diff {diff} pips, SL {sl} pips, TP {tp} pips");
            if (lots < MIN_LOTS) return 131;   // ERR_INVALID_TRADE_VOLUME

            double open = type switch
            {
                0 => ask,
                1 => m_bid,
                _ when price != 0 => price,
                2 => ask - diff * PIP,          // buy limit: below the market
                3 => m_bid + diff * PIP,        // sell limit: above
                4 => ask + diff * PIP,          // buy stop: above
                _ => m_bid - diff * PIP,        // sell stop: below
            };
            open = Math.Round(open, DIGITS);
            int sign = buy ? 1 : -1;
            var order = new Order
            {
                Ticket = m_nextTicket++,
                Buy = buy,
                Lots = lots,
                OpenPrice = open,
                StopLoss = sl > 0 ? Math.Round(open - sign * sl * PIP, DIGITS) : 0,
                TakeProfit = tp > 0 ? Math.Round(open + sign * tp * PIP, DIGITS) : 0,
            };
            (type <= 1 ? Orders : Pending).Add(order);
            Log($"{(type <= 1 ? "opened" : "pending")} #{order.Ticket} {(buy ? "buy" : "sell")} {lots} at {open}, SL {order.StopLoss}, TP {order.TakeProfit}");
            return 0;
        }

        int Close(int type, int ticket, List<int> failed)
        {
            Log($"close: type {type}, ticket {ticket}");
            switch (type)
            {
                case 0: case 1: case 2:
                    foreach (var o in Orders.Where(o => type == 2 || o.Buy == (type == 0)).ToList()) CloseLots(o, o.Lots);
                    return 0;
                case 3: case 4:
                    var order = Orders.FirstOrDefault(o => o.Ticket == ticket);
                    if (order == null)
                    {
                        failed.Add(ticket);
                        return 4108;    // ERR_INVALID_TICKET
                    }
                    return CloseLots(order, type == 3 ? order.Lots : Half(order.Lots)) ? 0 : Fail(failed, order);
                case 5: case 6:
                    foreach (var o in Orders.Where(o => o.Buy == (type == 5)).ToList())
                        if (!CloseLots(o, Half(o.Lots))) Fail(failed, o);
                    return failed.Count == 0 ? 0 : 131;
                default:
                    return 4051;    // ERR_INVALID_FUNCTION_PARAMVALUE
            }
        }

        static int Fail(List<int> failed, Order o)
        {
            failed.Add(o.Ticket);
            return 131;
        }

        static double Half(double lots) => Math.Floor(lots / 2 / MIN_LOTS + 1e-9) * MIN_LOTS;

        bool CloseLots(Order o, double lots)
        {
            if (lots < MIN_LOTS) return false;
            lots = Math.Min(lots, o.Lots);
            double profit = Profit(o) * lots / o.Lots;
            m_balance += profit;
            o.Lots = Math.Round(o.Lots - lots, 2);
            if (o.Lots < MIN_LOTS) Orders.Remove(o);
            Log($"closed {lots} of #{o.Ticket}, profit {profit:F0}");
            return true;
        }

        void WritePositions()
        {
            foreach (bool buy in new[] { true, false })
            {
                var side = Orders.Where(o => o.Buy == buy).ToList();
                double lots = side.Sum(o => o.Lots);
                string name = buy ? "LONG" : "SHORT";
                SetDouble($"PS_{name}_LOTS", Math.Round(lots, 2));
                SetDouble($"PS_{name}_RATE", lots == 0 ? 0 : side.Sum(o => o.OpenPrice * o.Lots) / lots);
                string io = buy ? "IO_BUY_" : "IO_SELL_";
                SetInt(io + "COUNT", side.Count);
                for (int i = 0; i < side.Count; i++)
                {
                    string p = io + i.ToString("D4") + "_";
                    SetInt(p + "TICKETNO", side[i].Ticket);
                    SetDouble(p + "OPENPRICE", side[i].OpenPrice);
                    SetDouble(p + "LOTS", side[i].Lots);
                    SetDouble(p + "STOPLOSS", side[i].StopLoss);
                    SetDouble(p + "TAKEPROFIT", side[i].TakeProfit);
                }
            }
        }

        static void Log(string text) => Console.WriteLine("[MT4 EA stand-in] " + text);

        MemoryMappedViewAccessor View(string key)
        {
            lock (m_views)
            {
                if (!m_views.TryGetValue(key, out var view))
                {
                    // Kept open: a named map lives only while a handle to it is open.
                    var map = MemoryMappedFile.CreateOrOpen(m_pre + key, BUFFER_SIZE);
                    m_maps.Add(map);
                    view = map.CreateViewAccessor();
                    m_views[key] = view;
                }
                return view;
            }
        }

        public int GetInt(string key) => View(key).ReadInt32(0);
        public double GetDouble(string key) => View(key).ReadDouble(0);
        void SetInt(string key, int value) => View(key).Write(0, value);
        void SetDouble(string key, double value) => View(key).Write(0, value);
    }
}
