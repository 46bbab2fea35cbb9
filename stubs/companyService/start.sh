#!/usr/bin/env bash
# 启动公司服务器替身（companyService）：127.0.0.1:8888 上没有应答时，在后台运行已构建好的 Host
# （stubs/companyService/bin/companyServiceHost.exe，由 dotnet build 生成；本脚本不构建），
# 并等到 Service.asmx 应答为止（最多约 60 秒）。日志写在数据目录（USERWEBFILES_DATA，默认仓库根下 data/）。
set -u
here="$(cd "$(dirname "$0")" && pwd)"
data="${USERWEBFILES_DATA:-$here/../../data}"

answers() {
    timeout 20 bash -c 'exec 3<>/dev/tcp/127.0.0.1/8888 &&
        printf "GET /companyService/Service.asmx?wsdl HTTP/1.0\r\nHost: 127.0.0.1\r\n\r\n" >&3 &&
        head -1 <&3 | grep -q " 200"' 2>/dev/null
}

answers && exit 0
exe="$here/bin/companyServiceHost.exe"
[ -f "$exe" ] || { echo "start.sh: $exe 不存在，请先 dotnet build userwebfiles.slnx" >&2; exit 1; }
mkdir -p "$data"
setsid nohup mono "$exe" > "$data/companyService.log" 2>&1 < /dev/null &
for _ in $(seq 60); do
    sleep 1
    answers && { echo "companyService: http://127.0.0.1:8888/companyService/Service.asmx"; exit 0; }
done
echo "start.sh: companyService 未能在 127.0.0.1:8888 应答，见 $data/companyService.log" >&2
exit 1
