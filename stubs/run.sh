#!/usr/bin/env bash
# Runs a command beside the stand-ins: installs the MongoDB stand-in's npm packages when missing,
# starts it on 127.0.0.1:27017, waits until it answers, points the library's settings at this
# checkout's files and folders, runs the command, then stops the stand-in.
#   bash stubs/run.sh dotnet test CineBot.slnx
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"

[ -d "$root/stubs/mongo/node_modules" ] || npm ci --prefix "$root/stubs/mongo" --no-audit --no-fund

# The user and password that MongoContext names.
export MONGO_STUB_USER='<username>' MONGO_STUB_PASSWORD='<password>'
node "$root/stubs/mongo/server.js" &
mongo=$!
trap 'kill $mongo 2>/dev/null || true' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/27017) 2>/dev/null; do
  kill -0 $mongo 2>/dev/null || { echo "the MongoDB stand-in did not start" >&2; exit 1; }
  sleep 0.1
done

export CINEBOT_CRITICS_DIR="$root/src/Files/Critics/"
export CINEBOT_FILES_URL="file://$root/src/Files/"
export CINEBOT_WELCOME_TEMPLATE="$root/src/Files/welcometobelnevan.html"
export SENDGRID_OUTBOX="${SENDGRID_OUTBOX:-$(mktemp -d)}"

"$@"
