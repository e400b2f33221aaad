-- The backtest's stock chooser: sends the stocks to choose from, one column a field, as out-event
-- Quotes.
_SendToUI("Quotes", {
  Code = {"600000", "600036"},
  Name = {"PFYH", "ZSYH"},
  Price = {10.5, 35.2},
})

-- In-event AddStock: a stock chosen on the monitor joins the list.
function AddStock(stock)
  _SendToUI("Quotes", {Code = {stock.Code}, Name = {stock.Name}, Price = {tonumber(stock.Price)}})
end

-- The K-line of the first stock, for the monitor's chart.
_SendToUI("KLine", {
  TimeKey = {"20240102000000", "20240103000000", "20240104000000"},
  Open = {10.0, 10.4, 10.2}, High = {10.6, 10.8, 10.5}, Low = {9.9, 10.1, 9.8}, Close = {10.4, 10.2, 10.3},
})
