-- 策略脚本

function main()
end
