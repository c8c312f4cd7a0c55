#!/bin/bash
# The start: builds, starts the content server stand-in with the sample book on a loopback port in
# the background, and runs the reader pointed at it, with typed touches from standard input.
cd "$(dirname "$0")/.."
dotnet build -v q --nologo >&2 || exit 1
PORT=${PORT:-5080}
dotnet stubs/server/bin/Debug/net10.0/server.dll stubs/server/content --urls http://127.0.0.1:$PORT >/dev/null &
trap "kill $!" EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$PORT) 2>/dev/null; do sleep 0.2; done
http_proxy=http://127.0.0.1:$PORT PERSISTENT_DATA_PATH=${PERSISTENT_DATA_PATH:-$HOME/.halaman/files} \
	dotnet example/bin/Debug/net10.0/example.dll
